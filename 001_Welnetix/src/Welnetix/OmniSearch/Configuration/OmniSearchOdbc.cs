using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

using Welnetix.Library;

namespace Welnetix.OmniSearch.Configuration
{
    /// <summary>
    /// One connection to a file on a Welnetix engine, addressed by "[host:port]file&amp;settings".
    /// Requests go one at a time over a TCP text protocol: "VERB length\n" and that many bytes of
    /// UTF-8 text; the engine answers "OK length\n" with the result, or "ERR length\n" with the
    /// code on the first line and the message after it. Every result is read in full, so a
    /// statement can be read on another thread while this connection runs the next request.
    /// </summary>
    public class OmniSearchOdbc
    {
        const int CONNECT_TIMEOUT = 10000;

        readonly object _io = new object();
        volatile TcpClient _client;
        volatile IPEndPoint _endPoint;
        volatile int _connectionId;
        string _hostName;

        public string ConnectionString { get; set; }

        public string ServerTraceFile { get; set; }

        /// <summary>
        /// Sent with the next Connect, e.g. "DELETE_LANRIDOR" together with the table definition
        /// in As.
        /// </summary>
        public string Options { get; set; }

        public string As { get; set; }

        public bool IsConnected
        {
            get { return _client != null; }
        }

        /// <summary>
        /// Returns the environment XML of the connected file, as the engine reads it now.
        /// </summary>
        public string XmlContent
        {
            get { return Request("XML", String.Empty); }
        }

        /// <summary>
        /// Opens the connection that ConnectionString names; does nothing when already connected.
        /// A refused connection throws OACLI_MSG_CONNECTION_FAILED, no answer in time
        /// OACLI_MSG_TIMEOUT_OCCURRED.
        /// </summary>
        public void Connect()
        {
            lock (_io)
            {
                if (_client != null)
                    return;

                var match = Regex.Match(ConnectionString ?? String.Empty, @"^\[(.*):(\d+)\]([^&]*)&?(.*)$");
                if (!match.Success)
                    throw new LanridorCommandException(0, String.Format("Invalid connection string \"{0}\".", ConnectionString));
                _hostName = match.Groups[1].Value;
                var endPoint = new IPEndPoint(GetAddress(_hostName), Int32.Parse(match.Groups[2].Value));

                var request = new StringBuilder();
                AddSetting(request, "file", match.Groups[3].Value);
                AddSetting(request, "settings", match.Groups[4].Value);
                AddSetting(request, "options", Options);
                AddSetting(request, "as", As);
                AddSetting(request, "trace", ServerTraceFile);
                AddSetting(request, "client_host", Dns.GetHostName());
                AddSetting(request, "client_pid", System.Diagnostics.Process.GetCurrentProcess().Id.ToString());

                _client = Open(endPoint, _hostName);
                _endPoint = endPoint;
                try
                {
                    _connectionId = Int32.Parse(Request("CONNECT", request.ToString()));
                }
                catch (Exception)
                {
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Closes the connection; safe when not connected and while another thread waits on a
        /// request, which then fails.
        /// </summary>
        public void Disconnect()
        {
            var client = _client;
            _client = null;
            _connectionId = 0;
            if (client != null)
                client.Close();
        }

        public OmniSearchOdbcStatement ExecuteQuery(string sql)
        {
            return new OmniSearchOdbcStatement(this, Request("QUERY", sql));
        }

        /// <summary>
        /// Runs a statement that returns no rows; the result is the engine's count, or the id
        /// asked for by "$ENVIRONMENTID" and "$CONNECTIONID".
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            return Int32.Parse(Request("EXEC", sql));
        }

        /// <summary>
        /// Asks the engine, on a connection of its own, to stop what this connection runs now;
        /// the blocked call then throws. It never waits for the request in progress.
        /// </summary>
        public void Cancel(int statementId)
        {
            var endPoint = _endPoint;
            var connectionId = _connectionId;
            if (endPoint == null || connectionId == 0)
                return;
            using (var client = Open(endPoint, _hostName))
                Exchange(client.GetStream(), "CANCEL", String.Format("{0} {1}", connectionId, statementId));
        }

        /// <summary>
        /// The text to show for an error: an engine message without its "[Uxxxx]" tag, any other
        /// message as it is.
        /// </summary>
        public static string GetLanridorOdbcMessage(Exception ex)
        {
            if (ex is LanridorCommandException)
                return Regex.Replace(ex.Message, @"^\[U\d+\]\s*", String.Empty);
            return ex.Message;
        }

        internal string Request(string verb, string payload)
        {
            lock (_io)
            {
                var client = _client;
                if (client == null)
                    throw new LanridorCommandException(LanridorDL.OACLI_MSG_CONNECTION_FAILED, "Not connected.");
                try
                {
                    return Exchange(client.GetStream(), verb, payload);
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    Disconnect();
                    throw new LanridorCommandException(LanridorDL.OACLI_MSG_CONNECTION_FAILED, "The connection to Welnetix was lost.", ex);
                }
            }
        }

        static string Exchange(Stream stream, string verb, string payload)
        {
            var body = Encoding.UTF8.GetBytes(payload ?? String.Empty);
            var head = Encoding.ASCII.GetBytes(String.Format("{0} {1}\n", verb, body.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();

            var line = new StringBuilder();
            for (int b; (b = stream.ReadByte()) != '\n'; line.Append((char)b))
                if (b < 0)
                    throw new IOException("Connection closed by Welnetix.");
            var parts = line.ToString().Split(' ');
            var reply = new byte[Int32.Parse(parts[1])];
            for (int read = 0, n; read < reply.Length; read += n)
                if ((n = stream.Read(reply, read, reply.Length - read)) <= 0)
                    throw new IOException("Connection closed by Welnetix.");
            var text = Encoding.UTF8.GetString(reply);
            if (parts[0] == "OK")
                return text;
            var newline = text.IndexOf('\n');
            throw new LanridorCommandException(Int32.Parse(text.Substring(0, newline)), text.Substring(newline + 1));
        }

        static TcpClient Open(IPEndPoint endPoint, string hostName)
        {
            var client = new TcpClient(endPoint.AddressFamily);
            try
            {
                var result = client.BeginConnect(endPoint.Address, endPoint.Port, null, null);
                if (!result.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT))
                    throw new LanridorCommandException(LanridorDL.OACLI_MSG_TIMEOUT_OCCURRED,
                        String.Format("Timed out connecting to {0} port {1}.", hostName, endPoint.Port));
                client.EndConnect(result);
                client.NoDelay = true;
                return client;
            }
            catch (SocketException ex)
            {
                client.Close();
                throw new LanridorCommandException(LanridorDL.OACLI_MSG_CONNECTION_FAILED,
                    String.Format("Unable to connect to {0} port {1}: {2}", hostName, endPoint.Port, ex.Message), ex);
            }
            catch (Exception)
            {
                client.Close();
                throw;
            }
        }

        /// <summary>
        /// This machine's name, "localhost" or no name connect on this machine; other names are
        /// looked up.
        /// </summary>
        static IPAddress GetAddress(string hostName)
        {
            if (String.IsNullOrWhiteSpace(hostName)
                || String.Equals(hostName, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase)
                || String.Equals(hostName, "localhost", StringComparison.OrdinalIgnoreCase))
                return IPAddress.Loopback;
            try
            {
                var addresses = Dns.GetHostAddresses(hostName);
                foreach (var address in addresses)
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                        return address;
                return addresses[0];
            }
            catch (Exception ex)
            {
                throw new LanridorCommandException(LanridorDL.OACLI_MSG_CONNECTION_FAILED,
                    String.Format("Unable to find host {0}: {1}", hostName, ex.Message), ex);
            }
        }

        static void AddSetting(StringBuilder request, string name, string value)
        {
            if (!String.IsNullOrEmpty(value))
                request.Append(name).Append('\t').Append(OmniSearchOdbcStatement.Escape(value)).Append('\n');
        }
    }
}
