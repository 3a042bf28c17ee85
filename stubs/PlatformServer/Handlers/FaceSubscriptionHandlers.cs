// Stand-in for the face subscription server's HTTP side (/facePlatform/api/n/...) that
// FaceSubscriptionServiceContext calls: libraries, subscription tasks, pushed-alarm history and feedback; starting
// a task pushes its alarms over FaceSubscriptionSocket. Data: area "faceSubscription".
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using WebSocketSharp.Server;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Replies are {"retCode","msg"[,"data"]}. Task status: 0 waiting, 1 running, 2 revoked (history). Starting a
    /// task matches the captures of its cameras against the people of its libraries; each hit becomes an alarm
    /// (uri "1756") for the task's user and push users, kept unread (status 0) until fed back.
    /// </summary>
    public class FaceSubscriptionHandlers : IHandlerSet
    {
        private const string Prefix = "/facePlatform/api/n/";

        /// <summary>
        /// Starts the WebSocket and registers the HTTP paths; none needs a 3A session.
        /// </summary>
        public void Register(Router router, Store store)
        {
            var sockets = FaceSubscriptionSocket.Start(store);
            router.Add(Prefix + "ku/list", r => Ok(store.Area("faceSubscription")["libs"]), false);
            router.Add(Prefix + "task/add", r => AddTask(store, r.Json ?? new JObject()), false);
            router.Add(Prefix + "task/list", r => ListTasks(store, r.Json ?? new JObject()), false);
            router.Add(Prefix + "task/detail", r => Detail(store, r.Json ?? new JObject(), false), false);
            router.Add(Prefix + "task/historyDetail", r => Detail(store, r.Json ?? new JObject(), true), false);
            router.Add(Prefix + "task/update", r => Revoke(store, r.Json ?? new JObject()), false);
            router.Add(Prefix + "task/start", r => Start(store, sockets, r.Json ?? new JObject()), false);
            router.Add(Prefix + "push/list", r => Pushes(store, r.Json ?? new JObject()), false);
            router.Add(Prefix + "feedback/add", r => Feedback(store, r), false);
        }

        private static Reply Ok(JToken data = null)
        {
            return Reply.Ok("data", data);
        }

        private static JArray Items(Store store, string name)
        {
            return Rows.Table(store, "faceSubscription", name);
        }

        private static JObject Task(Store store, string id)
        {
            return Items(store, "tasks").OfType<JObject>().FirstOrDefault(t => id != null && (string)t["id"] == id);
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A SubscribeTaskInfo: kept as a waiting task; "002" without a known user or a name.
        /// </summary>
        private static Reply AddTask(Store store, JObject request)
        {
            if (store.Find("auth", "users", "Id", (string)request["userid"]) == null || string.IsNullOrEmpty((string)request["name"]))
            {
                return Reply.Envelope("002", "未登录订阅服务器或任务名称为空");
            }
            var task = new JObject { ["id"] = Rows.NextId(store, "faceSubscription", "nextId"), ["createtime"] = Now() };
            foreach (var field in new[] { "userid", "name", "subDatabase", "cameras", "threshold", "pushUser", "subPeriod", "exectime", "lng", "lat", "addr" })
            {
                task[field] = request[field];
            }
            task["status"] = 0;
            task["pushUserName"] = string.Join(",", (request["pushUserName"] as JArray ?? new JArray()).Select(u => (string)u["name"]));
            Items(store, "tasks").Add(task);
            return Ok();
        }

        /// <summary>
        /// {userid, type}: the user's current tasks (type 1) or revoked ones (type 2).
        /// </summary>
        private static Reply ListTasks(Store store, JObject request)
        {
            var history = (int?)request["type"] == 2;
            return Ok(new JArray(Items(store, "tasks").Where(t => (string)t["userid"] == (string)request["userid"] && ((int)t["status"] == 2) == history)));
        }

        /// <summary>
        /// {id, type}: the task with its cameras in "list"; "002" when there is no such current (or revoked) task.
        /// </summary>
        private static Reply Detail(Store store, JObject request, bool history)
        {
            var task = Task(store, (string)request["id"]);
            if (task == null || ((int)task["status"] == 2) != history)
            {
                return Reply.Envelope("002", "任务不存在");
            }
            var detail = (JObject)task.DeepClone();
            var cameras = ((string)task["cameras"] ?? "").Split(',');
            detail["list"] = new JArray(Items(store, "cameras").Where(c => cameras.Contains((string)c["id"])));
            return Ok(detail);
        }

        /// <summary>
        /// {id (comma-separated), userid, type}: revokes (type 1) or deletes (type 2) the user's tasks; "002" when none is the user's.
        /// </summary>
        private static Reply Revoke(Store store, JObject request)
        {
            var tasks = ((string)request["id"] ?? "").Split(',').Select(id => Task(store, id)).Where(t => t != null && (string)t["userid"] == (string)request["userid"]).ToList();
            if (tasks.Count == 0)
            {
                return Reply.Envelope("002", "任务不存在");
            }
            foreach (var task in tasks)
            {
                if ((int?)request["type"] == 2)
                {
                    Items(store, "tasks").Remove(task);
                }
                else
                {
                    task["status"] = 2;
                }
            }
            return Ok();
        }

        /// <summary>
        /// {id}: runs the task and pushes an alarm for each capture of its cameras that shows a person of its
        /// libraries ("code-threshold" items of subDatabase); "002" for no current task.
        /// </summary>
        private static Reply Start(Store store, WebSocketServer sockets, JObject request)
        {
            var task = Task(store, (string)request["id"]);
            if (task == null || (int)task["status"] == 2)
            {
                return Reply.Envelope("002", "任务不存在");
            }
            task["status"] = 1;
            var libs = ((string)task["subDatabase"] ?? "").Split(',').Select(l => l.Split('-')[0]).ToList();
            var cameras = ((string)task["cameras"] ?? "").Split(',');
            var users = new[] { (string)task["userid"] }.Concat(((string)task["pushUser"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)).Distinct().ToList();
            foreach (var capture in Items(store, "captures").Where(c => cameras.Contains((string)c["camera"])))
            {
                var person = Items(store, "persons").FirstOrDefault(p => (string)p["idcard"] == (string)capture["idcard"] && libs.Contains((string)p["ku"]));
                if (person == null)
                {
                    continue;
                }
                var seen = (JObject)person.DeepClone();
                seen["xt"] = capture["xt"];
                seen["dt"] = capture["dt"];
                seen["fz"] = ((int?)task["threshold"] ?? 0).ToString(CultureInfo.InvariantCulture);
                var alarm = new JObject
                {
                    ["id"] = Rows.NextId(store, "faceSubscription", "nextId"), ["taskid"] = task["id"], ["sj"] = capture["time"], ["taskname"] = task["name"],
                    ["taskuserid"] = task["userid"], ["peopleList"] = new JArray(seen)
                };
                Items(store, "pushes").Add(new JObject { ["alarm"] = alarm, ["users"] = new JArray(users), ["status"] = 0 });
                users.ForEach(u => FaceSubscriptionSocket.Push(sockets, u, new JObject { ["uri"] = "1756", ["version"] = "1.0", ["extend"] = new JObject { ["info"] = alarm } }));
            }
            return Ok();
        }

        /// <summary>
        /// {userid, pageSize, curPage, status}: a page of the user's alarms with that status (0 unread, 1 fed back).
        /// </summary>
        private static Reply Pushes(Store store, JObject request)
        {
            int size = Math.Max(1, (int?)request["pageSize"] ?? 10), page = Math.Max(1, (int?)request["curPage"] ?? 1);
            var found = Items(store, "pushes").Where(p => p["users"].Any(u => (string)u == (string)request["userid"]) && (string)p["status"] == ((string)request["status"] ?? "0"));
            return Ok(new JArray(found.Skip((page - 1) * size).Take(size).Select(p => p["alarm"])));
        }

        /// <summary>
        /// GET [taskid, pushid, content, remark, userid]: feeds back that alarm, or without pushid all unread alarms
        /// of the user (userid or the session's); "002" when there is none.
        /// </summary>
        private static Reply Feedback(Store store, Request request)
        {
            var user = request.Get("userid") ?? request.UserId;
            var pushId = request.Get("pushid");
            var pushes = Items(store, "pushes").Where(p => (string)p["status"] == "0" && p["users"].Any(u => (string)u == user)
                && (pushId == null || (string)p["alarm"]["id"] == pushId)).ToList();
            if (pushes.Count == 0)
            {
                return Reply.Envelope("002", "没有可反馈的推送");
            }
            foreach (var push in pushes)
            {
                push["status"] = 1;
                Items(store, "feedbacks").Add(new JObject
                {
                    ["taskid"] = push["alarm"]["taskid"], ["pushid"] = push["alarm"]["id"], ["userid"] = user,
                    ["content"] = request.Get("content"), ["remark"] = request.Get("remark")
                });
            }
            return Ok();
        }
    }
}
