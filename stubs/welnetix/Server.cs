// Stands in for the Welnetix search engine server: the listener, the connections and tasks it
// holds, and the text protocol that Welnetix.OmniSearch.Configuration.OmniSearchOdbc speaks.
// A request is "VERB length\n" and that many bytes of UTF-8; the reply is "OK length\n" and the
// result, or "ERR length\n" and "code\nmessage". Verbs: CONNECT (tab-separated settings: file,
// settings, options, as, client_host, client_pid) → connection id; QUERY sql → rows; EXEC sql →
// an int; XML → the environment XML of the connected file; CANCEL "connectionId statementId"
// and SHUTDOWN on a connection of their own.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using Welnetix.Library;

namespace Welnetix.Stub
{
    class Connection
    {
        public int Id;
        public string File;             // full path, or "welnetix" for the host's own connection
        public int EnvironmentId;
        public bool Monitored = true;   // "$NO_MONITOR" leaves a connection out of the $CURRENT_* views
        public string Folder;           // relative names are taken from here
        public string ClientHost;
        public int ClientPid;
        public DateTime Start, LastActivity;
        public string State = "Idle";
        public Statement Statement;     // the one running, or the last one
        public TcpClient Client;
        public volatile bool Cancelled;

        public void CheckCancel()
        {
            if (Cancelled)
                throw new LanridorCommandException(0, "The statement was cancelled.");
        }
    }

    class Statement
    {
        public int Id;
        public string Sql, Type, State;
        public long Retrieved;
        public DateTime Start, LastActivity;
        public double? Elapsed;
        public int Error;
    }

    class WorkTask
    {
        public int Id, ConnectionId;
        public string Type, Sql, State;
        public DateTime Start, LastActivity;
        public double? Elapsed;
        public int Error;
        public List<TaskDetail> Details = new List<TaskDetail>();
    }

    class TaskDetail
    {
        public string State = "Pending", Object;
        public DateTime Start;
        public long Rows, Keywords;
        public double? Elapsed;
    }

    class Server
    {
        public readonly object Sync = new object();
        public readonly string DataFolder;
        public readonly List<Connection> Connections = new List<Connection>(), PastConnections = new List<Connection>();
        public readonly List<WorkTask> Tasks = new List<WorkTask>(), PastTasks = new List<WorkTask>();
        public readonly Dictionary<string, int> Environments = new Dictionary<string, int>();
        // Row counts of the last task per file and table, merged into that file's XmlContent.
        public readonly Dictionary<string, Dictionary<string, TaskDetail>> Statistics = new Dictionary<string, Dictionary<string, TaskDetail>>();
        public int Port { get; private set; }

        readonly TextWriter _log;
        readonly ManualResetEvent _stopped = new ManualResetEvent(false);
        TcpListener _listener;
        int _lastId;

        public Server(int port, string dataFolder, TextWriter log)
        {
            Port = port;
            DataFolder = Path.GetFullPath(dataFolder);
            _log = log;
        }

        public int NextId()
        {
            return Interlocked.Increment(ref _lastId);
        }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Log("Welnetix stand-in listening on {0} port {1}, data in {2}", IPAddress.Loopback, Port, DataFolder);
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (Sync)
                foreach (var connection in Connections)
                    connection.Client.Close();
            _stopped.Set();
        }

        public void Wait()
        {
            _stopped.WaitOne();
        }

        public static void RequestShutdown(int port)
        {
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
                Send(client.GetStream(), "SHUTDOWN", String.Empty);
                string payload;
                Receive(client.GetStream(), out payload);
            }
        }

        void Log(string format, params object[] args)
        {
            lock (_log)
                _log.WriteLine(format, args);
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            Connection connection = null;
            string verb = null;
            try
            {
                var stream = client.GetStream();
                string payload;
                while (verb != "CANCEL" && verb != "SHUTDOWN" && (verb = Receive(stream, out payload)) != null)
                {
                    string reply;
                    bool ok = true;
                    try
                    {
                        reply = Handle(client, ref connection, verb, payload);
                    }
                    catch (Exception ex)
                    {
                        ok = false;
                        var command = ex as LanridorCommandException;
                        reply = String.Format("{0}\n{1}", command != null ? command.Code : 0, ex.Message);
                    }
                    Send(stream, ok ? "OK" : "ERR", reply);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                client.Close();
                if (connection != null)
                    Close(connection);
            }
            if (verb == "SHUTDOWN")
                Stop();
        }

        string Handle(TcpClient client, ref Connection connection, string verb, string payload)
        {
            switch (verb)
            {
                case "CONNECT":
                    connection = Open(client, payload);
                    return connection.Id.ToString();
                case "CANCEL":
                    var id = Int32.Parse(payload.Split(' ')[0]);
                    lock (Sync)
                        foreach (var c in Connections.Where(c => c.Id == id))
                            c.Cancelled = true;
                    return "0";
                case "SHUTDOWN":
                    Log("Shutdown requested");
                    return "0";
            }
            if (connection == null)
                throw new LanridorCommandException(LanridorDL.OACLI_MSG_CONNECTION_FAILED, "Not connected.");
            connection.Cancelled = false;
            connection.LastActivity = DateTime.Now;
            if (verb == "XML")
                return Files.XmlContent(this, connection);
            if (verb != "QUERY" && verb != "EXEC")
                throw new LanridorCommandException(0, String.Format("Unknown request {0}.", verb));

            var statement = new Statement { Id = NextId(), Sql = payload, Type = verb == "QUERY" ? "SELECT" : "EXECUTE", State = "Executing", Start = DateTime.Now };
            statement.LastActivity = statement.Start;
            connection.Statement = statement;
            connection.State = "Executing";
            try
            {
                var result = Commands.Run(this, connection, payload);
                statement.Retrieved = result.Rows.Count;
                statement.State = "Completed";
                return verb == "QUERY" ? result.Encode() : result.Count.ToString();
            }
            catch (Exception ex)
            {
                var command = ex as LanridorCommandException;
                statement.Error = command != null ? command.Code : -1;
                statement.State = connection.Cancelled ? "Cancelled" : "Failed";
                throw;
            }
            finally
            {
                statement.LastActivity = connection.LastActivity = DateTime.Now;
                statement.Elapsed = (statement.LastActivity - statement.Start).TotalSeconds;
                connection.State = "Idle";
            }
        }

        Connection Open(TcpClient client, string payload)
        {
            var settings = new Dictionary<string, string>();
            foreach (var line in payload.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var tab = line.IndexOf('\t');
                settings[line.Substring(0, tab)] = Result.Unescape(line.Substring(tab + 1));
            }
            Func<string, string> get = name => settings.ContainsKey(name) ? settings[name] : String.Empty;
            var flags = get("settings").ToUpperInvariant().Split(',');
            int pid;
            Int32.TryParse(get("client_pid"), out pid);
            var connection = new Connection
            {
                File = get("file"),
                Monitored = !flags.Contains("$NO_MONITOR"),
                Folder = DataFolder,
                ClientHost = get("client_host"),
                ClientPid = pid,
                Client = client,
                Start = DateTime.Now,
            };
            connection.LastActivity = connection.Start;
            if (connection.File != "welnetix")
            {
                connection.File = Files.Existing(DataFolder, connection.File);
                if (!flags.Contains("SETCWD=OFF"))
                    connection.Folder = Path.GetDirectoryName(connection.File);
                if (get("options").Split(',').Contains("DELETE_LANRIDOR"))
                    Files.DeleteDefinition(connection.File);
                if (get("as").Length > 0)
                    Files.StoreDefinition(connection.File, get("as"));
                lock (Sync)
                {
                    if (!Environments.ContainsKey(connection.File))
                        Environments[connection.File] = NextId();
                    connection.EnvironmentId = Environments[connection.File];
                }
            }
            lock (Sync)
            {
                connection.Id = NextId();
                Connections.Add(connection);
            }
            Log("{0:yyyy-MM-dd HH:mm:ss} connection {1} from {2} pid {3}: {4}", connection.Start, connection.Id,
                connection.ClientHost, connection.ClientPid, connection.File);
            return connection;
        }

        void Close(Connection connection)
        {
            lock (Sync)
            {
                if (!Connections.Remove(connection))
                    return;
                connection.State = "Closed";
                connection.LastActivity = DateTime.Now;
                PastConnections.Add(connection);
            }
        }

        static void Send(Stream stream, string verb, string payload)
        {
            var body = Encoding.UTF8.GetBytes(payload);
            var head = Encoding.ASCII.GetBytes(String.Format("{0} {1}\n", verb, body.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        /// <summary>
        /// Reads one message; null when the other side has closed the connection.
        /// </summary>
        static string Receive(Stream stream, out string payload)
        {
            payload = null;
            var line = new StringBuilder();
            for (int b; (b = stream.ReadByte()) != '\n'; line.Append((char)b))
                if (b < 0)
                    return null;
            var parts = line.ToString().Split(' ');
            var body = new byte[Int32.Parse(parts[1])];
            for (int read = 0, n; read < body.Length; read += n)
                if ((n = stream.Read(body, read, body.Length - read)) <= 0)
                    return null;
            payload = Encoding.UTF8.GetString(body);
            return parts[0];
        }
    }
}
