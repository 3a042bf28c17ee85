// Stand-in for the local 4G PTT client program that MicroServer.SendLoaclPC4Gptt posts commands to at
// http://127.0.0.1:8932. It shares the server's store (it knows the PTT server's accounts and terminals);
// its own state is area "pttClient" (account logged in, calls and groups open).
using System;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Listens on 127.0.0.1 (port 8932 unless given) and runs the commands posted to "/": a JSON body
    /// {"method": name or number of the command, "id" or "ids": terminals, "account","password" for
    /// logInClient}. Answers the 3A envelope with the client's state in "data"; "005" before logInClient,
    /// "002" for an unknown account, terminal or command, "003" for a wrong password.
    /// </summary>
    public class LocalPttClient : IDisposable
    {
        private static readonly string[] Methods =
        {
            "startIndividualCall", "killTerminal", "startConversation", "createTempGroup",
            "createCompelTempGroup", "logInClient", "logOutClient", "openSYWindow"
        };

        private HttpListener _listener;

        /// <summary>
        /// Starts listening; the client answers from the given store.
        /// </summary>
        public void Start(Store store, int port = 8932)
        {
            var router = new Router(store);
            router.Add("/", r => Command(store, r), false);
            _listener = Server.Listen(port, router, "LocalPttClient");
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Dispose()
        {
            _listener?.Close();
            _listener = null;
        }

        private static Reply Command(Store store, Request request)
        {
            var state = store.Area("pttClient");
            var method = request.Get("method") ?? "";
            int number;
            if (int.TryParse(method, out number) && number >= 0 && number < Methods.Length)
            {
                method = Methods[number];
            }
            if (method == "logInClient")
            {
                var account = store.Find("ptt", "accounts", "Account", request.Get("account"));
                if (account == null)
                {
                    return Reply.Envelope("002", "账号不存在");
                }
                if ((string)account["Password"] != request.Get("password"))
                {
                    return Reply.Envelope("003", "密码错误");
                }
                state["account"] = account["Account"];
                state["calls"] = new JArray();
                return Reply.Ok("data", state);
            }
            if (state["account"] == null || state["account"].Type == JTokenType.Null)
            {
                return Reply.Envelope("005", "集群对讲客户端未登录");
            }
            if (method == "logOutClient")
            {
                state["account"] = null;
                state["calls"] = new JArray();
                return Reply.Ok("data", state);
            }
            var ids = request.Json?["ids"] is JArray list ? list.Select(t => (string)t).ToArray() : new[] { request.Get("id") };
            if (!Methods.Contains(method) || ids.Any(id => store.Find("ptt", "terminals", "Id", id) == null))
            {
                return Reply.Envelope("002", "命令或终端不存在");
            }
            var calls = (JArray)state["calls"];
            if (method == "killTerminal")
            {
                foreach (var call in calls.Where(c => c["ids"].Any(t => (string)t == ids[0])).ToList())
                {
                    call.Remove();
                }
            }
            else
            {
                calls.Add(new JObject { ["method"] = method, ["ids"] = new JArray(ids) });
            }
            return Reply.Ok("data", state);
        }
    }
}
