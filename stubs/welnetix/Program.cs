// Stands in for the Welnetix search engine server (welnetix.exe), which can't be had here.
// "welnetix -port=N" serves on 127.0.0.1 until "welnetix -port=N -shutdown" asks it to stop;
// the port also comes from WELNETIX_PORT (default 7555). "-data=DIR" names the folder that
// relative file names are taken from (default: the current folder).
using System;

namespace Welnetix.Stub
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 0;
            bool shutdown = false;
            string data = Environment.CurrentDirectory;
            foreach (var arg in args)
            {
                if (arg.StartsWith("-port=") && Int32.TryParse(arg.Substring(6), out port))
                    continue;
                if (arg == "-shutdown")
                    shutdown = true;
                else if (arg.StartsWith("-data="))
                    data = arg.Substring(6);
                else
                {
                    Console.Error.WriteLine("usage: welnetix [-port=N] [-data=DIR] [-shutdown]");
                    return 2;
                }
            }
            if (port <= 0)
                Int32.TryParse(Environment.GetEnvironmentVariable("WELNETIX_PORT"), out port);
            if (port <= 0)
                port = 7555;

            try
            {
                if (shutdown)
                {
                    Server.RequestShutdown(port);
                    return 0;
                }
                var server = new Server(port, data, Console.Out);
                server.Start();
                server.Wait();
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("welnetix: " + ex.Message);
                return 1;
            }
        }
    }
}
