// Stand-in for the platform's servers (3A and the servers ClientConfig points at): the HTTP listener.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PlatformServer
{
    /// <summary>
    /// Listens on 127.0.0.1 and hands each request to the router; every IHandlerSet in this
    /// assembly registers its endpoints at start.
    /// </summary>
    public class Server
    {
        private HttpListener _listener;

        /// <summary>
        /// The port listened on.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// The in-memory data (seeded from the data file) and the open sessions.
        /// </summary>
        public Store Store { get; private set; }

        /// <summary>
        /// Path to handler map.
        /// </summary>
        public Router Router { get; private set; }

        /// <summary>
        /// A loopback port that is free right now.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Loads the data file (default: data/platform.json beside the assembly) and starts listening; the face
        /// subscription WebSocket listens on socketPort, or on a free port when it is 0.
        /// </summary>
        public void Start(int port, string dataFile = null, int socketPort = 0)
        {
            Port = port;
            Store = Store.Load(dataFile ?? Store.DefaultDataFile, port);
            Store.Area("faceSubscription")["socketPort"] = socketPort > 0 ? socketPort : FreePort();
            Router = new Router(Store);
            var sets = typeof(Server).Assembly.GetTypes()
                .Where(t => typeof(IHandlerSet).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract);
            foreach (var type in sets)
            {
                ((IHandlerSet)Activator.CreateInstance(type)).Register(Router, Store);
            }
            _listener = Listen(port, Router, "PlatformServer");
        }

        /// <summary>
        /// Listens on 127.0.0.1:port and hands each request to the router until the listener is closed.
        /// </summary>
        public static HttpListener Listen(int port, Router router, string name)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(_ => router.Dispatch(context));
                }
            }) { IsBackground = true, Name = name }.Start();
            return listener;
        }

        /// <summary>
        /// Stops listening; later requests are refused.
        /// </summary>
        public void Stop()
        {
            _listener?.Close();
            _listener = null;
        }
    }
}
