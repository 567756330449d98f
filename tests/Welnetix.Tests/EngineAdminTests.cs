/*
 * Tests the administrator's engine connection through WelnetixOdbc and WelnetixHost. It covers a
 * failed connect, and, against an engine from StandIn.Start, reading versions, resolving file ids,
 * listing monitored connections and statements, and saving an environment. Each engine test sets
 * the host's Odbc.Port to the engine's port before PerformConnect and disconnects before the
 * engine is disposed. The last test builds an environment in code with the Table helper. It checks
 * that saving that environment through a host not named after this machine yields a file whose
 * create statements match the source.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Welnetix.Administrator;
using Welnetix.Metadata;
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
            // Port 0 lets the operating system pick a free port. Stopping the listener at once
            // leaves that port with nothing listening.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var odbc = new WelnetixOdbc("welnetix", "localhost", port);
            var ex = Assert.ThrowsAny<Exception>(() => odbc.PerformConnect());
            // The message names both the host and the port that were tried.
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

                // Keyed by Tag, so ToDictionary throws if the engine reports a tag twice.
                var versions = host.Versions.ToDictionary(v => v.Tag);
                Assert.Equal(Dns.GetHostName(), versions["NODENAME"].Info);
                // The engine runs on this machine, so the core count equals the local processor
                // count.
                Assert.Equal(Environment.ProcessorCount, host.TotalCores);
                // The stand-in is never licensed.
                Assert.Equal("Unlicensed", versions["LICENSEE"].Info);
                Assert.False(versions.ContainsKey("LIC_TYPE"));
                // With no LIC_TYPE entry, the license type stays 0.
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
                // A symbolic link made with ln gives a second path to the same file. The wait is
                // capped at five seconds.
                Process.Start("ln", String.Format("-s \"{0}\" \"{1}\"", file, link)).WaitForExit(5000);
                var host = new WelnetixHost(Dns.GetHostName());
                host.Odbc.Port = engine.Port;
                host.PerformConnect();

                Assert.NotNull(host.GetFileID(file));
                // Both paths resolve to one id. A path with no file behind it gives null rather
                // than an exception.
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
                // A separate connection on the env file, which is the one the host should see.
                var odbc = engine.Connect(file);
                // Run as a non-query, $CONNECTIONID returns that connection's id.
                var cid = odbc.ExecuteNonQuery("$CONNECTIONID");
                var host = new WelnetixHost(Dns.GetHostName());
                host.Odbc.Port = engine.Port;
                host.PerformConnect();

                // The host's own connection is not monitored.
                var connections = host.OpenConnections;
                Assert.Equal(1, connections.Rows.Count);
                // The row holds the env file's path and the id of the other connection.
                Assert.Equal(new object[] { file, cid }, new[] { connections.Rows[0]["EnvFile"], connections.Rows[0]["ID"] });
                var statements = host.OpenStatements;
                Assert.Equal(1, statements.Rows.Count);
                // The only statement listed is the $CONNECTIONID call itself, under that
                // connection's id.
                Assert.Equal(new object[] { "$CONNECTIONID", cid }, new[] { statements.Rows[0]["Sql"], statements.Rows[0]["ConnID"] });
                host.PerformDisconnect();
                odbc.Disconnect();
            }
        }

        [Fact]
        public void SaveOnAnotherHostWritesTheEnvironmentOfItsCreateStatements()
        {
            // Two nodes, two databases, a primary and a foreign key, a one- and a two-column
            // index, a table whose nodes differ and one without data caching.
            var env = new LanridorEnvironment();
            env.Initialize();
            env.AddNode().Name = "N1";
            var n2 = env.AddNode();
            n2.Name = "N2";
            n2.ConnectionString = "host=b";
            var sales = env.Databases[0];
            sales.Name = "SALES";
            // Gives the database's second node a physical directory.
            sales.Nodes[1].Physical = "data";
            var customers = Table(sales, "CUSTOMERS", "ID", "NAME");
            var orders = Table(sales, "ORDERS", "ID", "CUST_ID");
            Table(env.AddDatabase(), "STAFF", "NAME").Database.Name = "HR";
            var pk = customers.AddConstraint();
            pk.Name = "PK";
            var fk = orders.AddConstraint();
            fk.Name = "FK";
            fk.Type = LanridorConstraintType.Foreign;
            fk.Columns[0].Column = orders.Columns[1];
            // The foreign key on ORDERS.CUST_ID points at the primary key of CUSTOMERS.
            fk.SetReferenceConstraint(pk);
            customers.Columns[1].ChangeIndexType(LanridorIndexType.Welnetix);
            // A one-column index on CUSTOMERS.NAME with the Bitmap option.
            customers.Columns[1].Index.Options = new[] { LanridorIndexOptionType.Bitmap };
            var index = orders.AddIndex(LanridorIndexType.QuickText);
            index.Name = "BY_CUST";
            // A QuickText index named BY_CUST with one component on ORDERS.CUST_ID, made
            // case-insensitive on the next line.
            index.AddComponent().Column = orders.Columns[1];
            index.CaseInsensitive = LanridorIndexCaseType.CaseInsensitive;
            // Only the second node of ORDERS gets a delimiter option, so its two nodes differ.
            orders.Nodes[1].Options = "DELIMITER='|'";
            foreach (var node in customers.Nodes)
                node.DataCaching = LanridorTableCachingType.DEFAULT;

            using (var engine = StandIn.Start())
            {
                // Not this machine's name, so the administrator sends the create statements.
                var host = new WelnetixHost("localhost");
                host.Odbc.Port = engine.Port;
                host.PerformConnect();
                var target = Path.Combine(engine.DataDir, "remote.xml");
                var envFile = new WelnetixEnvFile(host, target, null, true);
                envFile.CopyContent(env);
                // The env file takes a copy of the built environment and saves it through the
                // host.
                envFile.SaveContent(false, true);

                var saved = new LanridorEnvironment();
                saved.Initialize(File.ReadAllText(target));
                // The saved file is parsed again. Its create statements, all aimed at the same
                // target, must equal those of the source.
                Assert.Equal(env.CreateDDL(target), saved.CreateDDL(target));
                host.PerformDisconnect();
            }
        }

        /// <summary>
        /// Adds a table whose every node's physical file is the lower-cased name plus .csv
        /// (CUSTOMERS becomes customers.csv), with one character(10) column per given name.
        /// </summary>
        static LanridorTable Table(LanridorDatabase db, string name, params string[] columns)
        {
            var table = db.AddTable();
            table.Name = name;
            foreach (var node in table.Nodes)
                node.Physical = name.ToLower() + ".csv";
            foreach (var columnName in columns)
            {
                var column = table.AddColumn();
                column.Name = columnName;
                column.Datatype.SetDatatype(new LanridorColumnDatatype("character(10)"));
            }
            return table;
        }
    }
}
