// Stand-in for the platform's servers (3A and the servers ClientConfig points at): the console entry point.
using System;
using System.Threading;

namespace PlatformServer
{
    /// <summary>
    /// Starts the stand-in on 127.0.0.1: "PlatformServer.exe port [socket port] [data file]", with the local PTT
    /// client on 127.0.0.1:8932 when that port is free; runs until killed.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Reads the port (and an optional face subscription WebSocket port and data file), starts the server and
        /// the local PTT client, and waits forever.
        /// </summary>
        public static int Main(string[] args)
        {
            int port, socketPort = 0;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: PlatformServer <port> [socket port] [data file]");
                return 2;
            }
            var socketGiven = args.Length > 1 && int.TryParse(args[1], out socketPort);
            var dataIndex = socketGiven ? 2 : 1;
            var server = new Server();
            server.Start(port, args.Length > dataIndex ? args[dataIndex] : null, socketPort);
            Console.WriteLine("PlatformServer listening on http://127.0.0.1:" + server.Port + "/");
            Console.WriteLine("Face subscription WebSocket on ws://127.0.0.1:" + server.Store.Area("faceSubscription")["socketPort"] + FaceSubscriptionSocket.Path);
            try
            {
                new LocalPttClient().Start(server.Store);
                Console.WriteLine("Local PTT client on http://127.0.0.1:8932/");
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Local PTT client not started, port 8932: " + ex.Message);
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
