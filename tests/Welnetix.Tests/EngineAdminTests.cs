using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Welnetix.Administrator;
using Xunit;

namespace Welnetix.Tests
{
    /// <summary>
    /// The administrator's engine connection (WelnetixOdbc, WelnetixHost) against the stand-in.
    /// </summary>
    public class EngineAdminTests
    {
        [Fact]
        public void ConnectWithNothingListeningSaysWelnetixIsNotRunning()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var odbc = new WelnetixOdbc("welnetix", "localhost", port);
            var ex = Assert.ThrowsAny<Exception>(() => odbc.PerformConnect());
            Assert.Equal(String.Format("Welnetix is not running on localhost port {0}.", port), ex.Message);
        }

        [Fact]
        public void HostConnectFillsVersionsFromTheEngine()
        {
            using (var engine = StandIn.Start())
            {
                var host = new WelnetixHost(Dns.GetHostName());
                host.Odbc.Port = engine.Port;
                host.PerformConnect();

                var versions = host.Versions.ToDictionary(v => v.Tag);
                Assert.Equal(Dns.GetHostName(), versions["NODENAME"].Info);
                Assert.Equal(Environment.ProcessorCount, host.TotalCores);
                // The stand-in is never licensed.
                Assert.Equal("Unlicensed", versions["LICENSEE"].Info);
                Assert.False(versions.ContainsKey("LIC_TYPE"));
                Assert.Equal(0, host.LicenseType);
                host.PerformDisconnect();
            }
        }

        [Fact]
        public void GetFileIdIsOneIdForEveryNameOfAFileAndNullForNone()
        {
            using (var engine = StandIn.Start())
            {
                var file = engine.Write("env.xml", "<environment/>");
                var link = Path.Combine(engine.DataDir, "link.xml");
                Process.Start("ln", String.Format("-s \"{0}\" \"{1}\"", file, link)).WaitForExit(5000);
                var host = new WelnetixHost(Dns.GetHostName());
                host.Odbc.Port = engine.Port;
                host.PerformConnect();

                Assert.NotNull(host.GetFileID(file));
                Assert.Equal(host.GetFileID(file), host.GetFileID(link));
                Assert.Null(host.GetFileID(Path.Combine(engine.DataDir, "missing.xml")));
                host.PerformDisconnect();
            }
        }

        [Fact]
        public void OpenConnectionsAndStatementsListTheMonitoredConnections()
        {
            using (var engine = StandIn.Start())
            {
                var file = engine.Write("env.xml", "<environment/>");
                var odbc = engine.Connect(file);
                var cid = odbc.ExecuteNonQuery("$CONNECTIONID");
                var host = new WelnetixHost(Dns.GetHostName());
                host.Odbc.Port = engine.Port;
                host.PerformConnect();

                // The host's own connection is not monitored.
                var connections = host.OpenConnections;
                Assert.Equal(1, connections.Rows.Count);
                Assert.Equal(new object[] { file, cid }, new[] { connections.Rows[0]["EnvFile"], connections.Rows[0]["ID"] });
                var statements = host.OpenStatements;
                Assert.Equal(1, statements.Rows.Count);
                Assert.Equal(new object[] { "$CONNECTIONID", cid }, new[] { statements.Rows[0]["Sql"], statements.Rows[0]["ConnID"] });
                host.PerformDisconnect();
                odbc.Disconnect();
            }
        }
    }
}
