// Stand-in for the local log service: the console entry point of the "XHLogService" pipe server.
using System;
using System.Threading;

namespace XHLogService
{
    /// <summary>
    /// Serves the pipe "XHLogService" (or the name given) and prints each log received; runs until killed.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Starts the server and waits forever.
        /// </summary>
        public static void Main(string[] args)
        {
            var server = new LogServer(args.Length > 0 ? args[0] : "XHLogService");
            server.LogReceived += log => Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", log.SendTime, log.Url, log.SendData);
            server.Start();
            Console.WriteLine("XHLogService listening");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
