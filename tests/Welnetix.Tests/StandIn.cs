using System;
using System.IO;
using Welnetix.OmniSearch.Configuration;

namespace Welnetix.Tests
{
    /// <summary>
    /// The engine stand-in (stubs/welnetix) run in this process on 127.0.0.1, on a free port, with
    /// a temporary data folder of its own. Dispose stops it and deletes the folder.
    /// <code>
    /// using (var engine = StandIn.Start())
    /// {
    ///     var odbc = engine.Connect(engine.Write("env.xml", xml));
    ///     ...
    /// }
    /// </code>
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        readonly Welnetix.Stub.Server _server;

        public int Port { get { return _server.Port; } }

        public string DataDir { get; private set; }

        StandIn()
        {
            DataDir = Path.Combine(Path.GetTempPath(), "welnetix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            _server = new Welnetix.Stub.Server(0, DataDir, TextWriter.Null);
            _server.Start();
        }

        public static StandIn Start()
        {
            return new StandIn();
        }

        /// <summary>
        /// Writes a file into the data folder and returns its full path.
        /// </summary>
        public string Write(string name, string text)
        {
            var path = Path.Combine(DataDir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// A connected client for a file ("welnetix&amp;$NO_MONITOR,SETCWD=OFF" for the host's own
        /// connection); the caller disconnects it.
        /// </summary>
        public OmniSearchOdbc Connect(string file)
        {
            var odbc = new OmniSearchOdbc { ConnectionString = String.Format("[localhost:{0}]{1}", Port, file) };
            odbc.Connect();
            return odbc;
        }

        public void Dispose()
        {
            _server.Stop();
            try
            {
                Directory.Delete(DataDir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
