// Stand-in for the 4G PTT (push-to-talk) server (ClientConfig Server_43) that MicroServer logs in to and
// asks for terminal video (/4gptt/login, /4gptt/video, /4gptt/video/{sourceId}/{targetId}).
// Data: area "ptt" (accounts, terminals, tokens of logins, calls opened).
using System;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Login and video calls of the PTT server, in the 3A envelope; the PTT server keeps its own logins
    /// (a token), not the 3A session.
    /// </summary>
    public class PttHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers login, video and the temporary session (/4gptt/video/{sourceId}/{targetId}, any pair).
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/4gptt/login", r => Login(store, r), false);
            router.Add("/4gptt/video", r => Video(store, r), false);
            var pair = new Regex("^/4gptt/video/([^/]+)/([^/]+)$", RegexOptions.IgnoreCase);
            router.Add(pair, r =>
            {
                var ids = pair.Match(r.Path).Groups;
                return OpenCall(store, ids[1].Value, ids[2].Value);
            }, false);
        }

        /// <summary>
        /// {"account","password"}: "data" {token, account, name}; "002" unknown account, "003" wrong password.
        /// </summary>
        private static Reply Login(Store store, Request request)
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
            var token = Guid.NewGuid().ToString("N");
            store.Area("ptt")["tokens"][token] = account["Account"];
            return Reply.Ok("data", new JObject { ["token"] = token, ["account"] = account["Account"], ["name"] = account["Name"] });
        }

        /// <summary>
        /// {"token","targetId"}: opens a video call from the logged-in account to the terminal; "005" without a
        /// known token.
        /// </summary>
        private static Reply Video(Store store, Request request)
        {
            var account = (string)store.Area("ptt")["tokens"][request.Get("token") ?? ""];
            return account == null ? Reply.Envelope("005", "未登录集群对讲") : OpenCall(store, account, request.Get("targetId"));
        }

        /// <summary>
        /// "data" the new call {callId, sourceId, targetId, url}; "002" unknown terminal, "004" terminal offline.
        /// </summary>
        private static Reply OpenCall(Store store, string sourceId, string targetId)
        {
            var terminal = store.Find("ptt", "terminals", "Id", targetId);
            if (terminal == null)
            {
                return Reply.Envelope("002", "终端不存在");
            }
            if (!(bool)terminal["Online"])
            {
                return Reply.Envelope("004", "终端不在线");
            }
            var callId = Guid.NewGuid().ToString("N");
            var call = new JObject
            {
                ["callId"] = callId,
                ["sourceId"] = sourceId,
                ["targetId"] = targetId,
                ["url"] = "rtsp://127.0.0.1:" + store.Port + "/4gptt/" + callId
            };
            ((JArray)store.Area("ptt")["calls"]).Add(call);
            return Reply.Ok("data", call);
        }
    }
}
