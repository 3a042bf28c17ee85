// Stand-in for the 3A server's message endpoints that MessageService (list, delete, read) calls.
// Data: area "messages" (list), users from area "auth".
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// A user's messages: paged and filtered list, delete and mark read; all behind a session.
    /// </summary>
    public class MessageHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the message paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/mess/list.do", r => List(store, r));
            router.Add("/AAA/xEye/mess/del.do", r => Change(store, r, (list, m) => list.Remove(m)));
            router.Add("/AAA/xEye/mess/read.do", r => Change(store, r, (list, m) => m["readFlag"] = "1"));
        }

        private static JArray Messages(Store store)
        {
            return (JArray)store.Area("messages")["list"];
        }

        /// <summary>
        /// {"userID","currentPage","pageSize","Content","Topic","MessageType","ReadFlag"}: "data", one page
        /// (newest first) of the user's messages whose content and topic contain the given texts and whose
        /// type and read flag equal the given ones (an empty read flag counts as "0"); "002" for an unknown user.
        /// </summary>
        private static Reply List(Store store, Request request)
        {
            var userId = request.Get("userID");
            if (store.Find("auth", "users", "Id", userId) == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var content = request.Get("Content") ?? "";
            var topic = request.Get("Topic") ?? "";
            var type = request.Get("MessageType");
            var read = request.Get("ReadFlag");
            var found = Messages(store).OfType<JObject>()
                .Where(m => (string)m["userId"] == userId
                    && ((string)m["content"] ?? "").Contains(content)
                    && ((string)m["topic"] ?? "").Contains(topic)
                    && (string.IsNullOrEmpty(type) || (string)m["messageType"] == type)
                    && (string.IsNullOrEmpty(read) || (string.IsNullOrEmpty((string)m["readFlag"]) ? "0" : (string)m["readFlag"]) == read))
                .OrderByDescending(m => (string)m["createtime"], StringComparer.Ordinal)
                .ToList();
            int page = Math.Max(1, int.Parse(request.Get("currentPage") ?? "1"));
            int size = Math.Max(1, int.Parse(request.Get("pageSize") ?? "10"));
            var rows = found.Skip((page - 1) * size).Take(size).ToList();
            var data = new JObject
            {
                ["total"] = found.Count,
                ["list"] = new JArray(rows),
                ["pageNum"] = page,
                ["pageSize"] = size,
                ["pages"] = (found.Count + size - 1) / size,
                ["size"] = rows.Count
            };
            return Reply.Json(new JObject { ["retCode"] = "000", ["mes"] = "成功", ["data"] = data });
        }

        /// <summary>
        /// {"Id","UserId"}: applies the change to each of the user's messages named in Id (comma-separated);
        /// "002" and no change when one of them is not the user's.
        /// </summary>
        private static Reply Change(Store store, Request request, Action<JArray, JObject> change)
        {
            var userId = request.Get("UserId");
            var ids = (request.Get("Id") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var list = Messages(store);
            var targets = new List<JObject>();
            foreach (var id in ids)
            {
                var message = list.OfType<JObject>().FirstOrDefault(m => (string)m["messageId"] == id.Trim() && (string)m["userId"] == userId);
                if (message == null)
                {
                    return Reply.Envelope("002", "消息不存在");
                }
                targets.Add(message);
            }
            if (targets.Count == 0)
            {
                return Reply.Envelope("001", "参数错误");
            }
            targets.ForEach(m => change(list, m));
            return Reply.Ok();
        }
    }
}
