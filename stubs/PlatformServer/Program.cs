// Stand-in for the platform's servers (3A and the servers ClientConfig points at): the console entry point.
using System;
using System.Threading;

namespace PlatformServer
{
    /// <summary>
    /// Starts the stand-in on 127.0.0.1: "PlatformServer.exe port [data file]"; runs until killed.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Reads the port (and an optional data file), starts the server and waits forever.
        /// </summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: PlatformServer <port> [data file]");
                return 2;
            }
            var server = new Server();
            server.Start(port, args.Length > 1 ? args[1] : null);
            Console.WriteLine("PlatformServer listening on http://127.0.0.1:" + server.Port + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
