// Stand-in for the face subscription server's WebSocket (ws://…/websocket) that FaceSubscriptionServiceContext
// logs in on and receives pushed alarms from. Mono's HttpListener has no WebSocket support, so this runs on a
// WebSocketSharp server of its own on the loopback port that the store names (area "faceSubscription", key "socketPort").
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace PlatformServer
{
    /// <summary>
    /// One client connection. The client sends {"code":"10001","policeno":..}; the reply (uri "988") carries the
    /// 3A user id of that police number in extend.mess, or "1" when no user has it. Alarms are pushed to the
    /// connections logged in as the alarm's user.
    /// </summary>
    public class FaceSubscriptionSocket : WebSocketBehavior
    {
        /// <summary>
        /// The path the clients connect to.
        /// </summary>
        public const string Path = "/websocket";

        private readonly Store _store;

        /// <summary>
        /// A connection reading users from the store.
        /// </summary>
        public FaceSubscriptionSocket(Store store)
        {
            _store = store;
        }

        /// <summary>
        /// The user logged in on this connection, or null.
        /// </summary>
        public string UserId { get; private set; }

        /// <summary>
        /// Starts the WebSocket server on the loopback port that the store names.
        /// </summary>
        public static WebSocketServer Start(Store store)
        {
            var server = new WebSocketServer(IPAddress.Loopback, (int)store.Area("faceSubscription")["socketPort"]);
            server.AddWebSocketService(Path, () => new FaceSubscriptionSocket(store));
            server.Start();
            return server;
        }

        /// <summary>
        /// Sends a message to every connection logged in as the user.
        /// </summary>
        public static void Push(WebSocketServer server, string userId, JObject message)
        {
            var text = message.ToString(Formatting.None);
            foreach (var session in server.WebSocketServices[Path].Sessions.Sessions.OfType<FaceSubscriptionSocket>().Where(s => s.UserId == userId))
            {
                session.Send(text);
            }
        }

        /// <summary>
        /// Answers a login message (code 10001); other messages are ignored.
        /// </summary>
        protected override void OnMessage(MessageEventArgs e)
        {
            var message = JObject.Parse(e.Data);
            if ((string)message["code"] != "10001")
            {
                return;
            }
            JObject user;
            lock (_store)
            {
                user = _store.Find("auth", "users", "PoliceNo", (string)message["policeno"]);
            }
            UserId = (string)user?["Id"];
            var reply = new JObject
            {
                ["uri"] = "988", ["version"] = "1.0", ["retCode"] = user == null ? "002" : "000",
                ["extend"] = new JObject { ["mess"] = UserId ?? "1", ["code"] = (string)user?["Id"] }
            };
            Send(reply.ToString(Formatting.None));
        }
    }
}
