// Stand-in for the 3A server's theme (custom group) endpoints that ChannelServerContext calls: the theme tree
// of a user or of one theme, and add, edit, copy, delete, share and reorder. Data: area "themes" (groups:
// {id, pid, name, userid, ssequence, shares: [{userId, access}]}; cameras: {groupId, cameraId, ssequence}),
// cameras from area "camera", users from area "auth".
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Themes: folders a user makes and fills with cameras, and may share with other users; all behind a session.
    /// The acting user is the request's "userid", else the session's user. Replies are the 3A envelope:
    /// "001" for a missing name, "002" for an unknown group, camera or user.
    /// </summary>
    public class ThemeHandlers : IHandlerSet
    {
        private const string Prefix = "/AAA/xEye/customerGroup/";

        /// <summary>
        /// Registers the theme paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add(Prefix + "getAllCustomerGroupMsg.do", r => Tree(store, r, false));
            router.Add(Prefix + "getAllCustomerGroupById.do", r => Tree(store, r, true));
            router.Add(Prefix + "addCustomerGroup.do", r => Add(store, r));
            router.Add(Prefix + "editCustomerGroupNew.do", r => Edit(store, r));
            router.Add(Prefix + "copyCustomerGroup.do", r => Copy(store, r));
            router.Add(Prefix + "deleteCustomerGroup.do", r => Delete(store, r));
            router.Add(Prefix + "shareCustomerGroup.do", r => Share(store, r));
            router.Add(Prefix + "updateCustomerGroupOrder.do", r => Order(store, r));
        }

        private static IEnumerable<JObject> Groups(Store store)
        {
            return Rows.All(store, "themes", "groups");
        }

        private static IEnumerable<JObject> Entries(Store store)
        {
            return Rows.All(store, "themes", "cameras");
        }

        private static JObject Group(Store store, string id)
        {
            return Groups(store).FirstOrDefault(g => id != null && (string)g["id"] == id);
        }

        private static Reply Unknown(string what)
        {
            return Reply.Envelope("002", what + "不存在");
        }

        /// <summary>
        /// {"userid"}: "treeList", the user's own themes (myCustFlag 0) and those shared with him (myCustFlag 1,
        /// with the groups below them): folders as type 1, their cameras as type 2 with the folder as pid. By id
        /// ({"id"}): that theme and what lies below it. "002" for an unknown user or theme.
        /// </summary>
        private static Reply Tree(Store store, Request request, bool byId)
        {
            var userId = CameraData.UserId(request);
            if (store.Find("auth", "users", "Id", userId) == null)
            {
                return Unknown("用户");
            }
            var flags = new Dictionary<JObject, int>();
            if (byId)
            {
                var group = Group(store, request.Get("id"));
                if (group == null)
                {
                    return Unknown("主题");
                }
                Rows.Subtree(Groups(store), group).ForEach(g => flags[g] = (string)group["userid"] == userId ? 0 : 1);
            }
            else
            {
                Groups(store).Where(g => (string)g["userid"] == userId).ToList().ForEach(g => flags[g] = 0);
                foreach (var shared in Groups(store).Where(g => g["shares"]?.Any(s => (string)s["userId"] == userId) == true).ToList())
                {
                    Rows.Subtree(Groups(store), shared).ForEach(g => flags[g] = 1);
                }
            }
            var tree = new JArray();
            foreach (var pair in flags)
            {
                tree.Add(new JObject
                {
                    ["id"] = pair.Key["id"],
                    ["pid"] = pair.Key["pid"],
                    ["name"] = pair.Key["name"],
                    ["type"] = 1,
                    ["ssequence"] = pair.Key["ssequence"],
                    ["myCustFlag"] = pair.Value
                });
                foreach (var entry in Entries(store).Where(e => (string)e["groupId"] == (string)pair.Key["id"]))
                {
                    var camera = CameraData.Json(store, CameraData.Camera(store, (string)entry["cameraId"]));
                    camera["pid"] = pair.Key["id"];
                    camera["ssequence"] = entry["ssequence"];
                    camera["myCustFlag"] = pair.Value;
                    tree.Add(camera);
                }
            }
            return Reply.Ok("treeList", tree);
        }

        /// <summary>
        /// The "cameraIds" of a request, or null when one of them is not a known camera.
        /// </summary>
        private static List<string> CameraIds(Store store, Request request)
        {
            var ids = (request.Json?["cameraIds"] as JArray)?.Select(t => (string)t).ToList() ?? new List<string>();
            return ids.All(id => CameraData.Camera(store, id) != null) ? ids : null;
        }

        /// <summary>
        /// Puts the cameras into the group in the given order, replacing its cameras.
        /// </summary>
        private static void Fill(Store store, string groupId, IList<string> cameraIds)
        {
            Entries(store).Where(e => (string)e["groupId"] == groupId).ToList().ForEach(e => e.Remove());
            for (int i = 0; i < cameraIds.Count; i++)
            {
                Rows.Table(store, "themes", "cameras").Add(new JObject { ["groupId"] = groupId, ["cameraId"] = cameraIds[i], ["ssequence"] = i + 1 });
            }
        }

        /// <summary>
        /// A new group of the acting user after its siblings; answers its "id".
        /// </summary>
        private static JObject NewGroup(Store store, string pid, string name, string userId)
        {
            var group = new JObject
            {
                ["id"] = "th-" + Guid.NewGuid().ToString("N").Substring(0, 8),
                ["pid"] = pid,
                ["name"] = name,
                ["userid"] = userId,
                ["ssequence"] = Groups(store).Where(g => (string)g["pid"] == pid).Select(g => (int)g["ssequence"]).DefaultIfEmpty(0).Max() + 1,
                ["shares"] = new JArray()
            };
            Rows.Table(store, "themes", "groups").Add(group);
            return group;
        }

        /// <summary>
        /// {"userid","name","pid","cameraIds"}: a new theme (pid empty: at the top) with those cameras; "id".
        /// </summary>
        private static Reply Add(Store store, Request request)
        {
            var name = request.Get("name");
            var pid = request.Get("pid");
            var cameras = CameraIds(store, request);
            if (string.IsNullOrWhiteSpace(name))
            {
                return Reply.Envelope("001", "主题名称不能为空");
            }
            if ((!string.IsNullOrEmpty(pid) && Group(store, pid) == null) || cameras == null)
            {
                return Unknown("上级主题或镜头");
            }
            var group = NewGroup(store, string.IsNullOrEmpty(pid) ? null : pid, name, CameraData.UserId(request));
            Fill(store, (string)group["id"], cameras);
            return Reply.Ok("id", group["id"]);
        }

        /// <summary>
        /// {"id","name","cameraIds"}: renames the theme (when a name is given) and, when cameraIds is given, makes
        /// them its cameras.
        /// </summary>
        private static Reply Edit(Store store, Request request)
        {
            var group = Group(store, request.Get("id"));
            var cameras = CameraIds(store, request);
            if (group == null || cameras == null)
            {
                return Unknown("主题或镜头");
            }
            var name = request.Get("name");
            if (!string.IsNullOrWhiteSpace(name))
            {
                group["name"] = name;
            }
            if (request.Json?["cameraIds"] != null)
            {
                Fill(store, (string)group["id"], cameras);
            }
            return Reply.Ok();
        }

        /// <summary>
        /// {"id","name","userid"}: a copy of the theme with its cameras, at the top of the acting user's themes,
        /// named "name" or else as the original; "id".
        /// </summary>
        private static Reply Copy(Store store, Request request)
        {
            var group = Group(store, request.Get("id"));
            if (group == null)
            {
                return Unknown("主题");
            }
            var name = request.Get("name");
            var copy = NewGroup(store, null, string.IsNullOrWhiteSpace(name) ? (string)group["name"] : name, CameraData.UserId(request));
            var cameras = Entries(store).Where(e => (string)e["groupId"] == (string)group["id"]).OrderBy(e => (int)e["ssequence"]).Select(e => (string)e["cameraId"]).ToList();
            Fill(store, (string)copy["id"], cameras);
            return Reply.Ok("id", copy["id"]);
        }

        /// <summary>
        /// {"id"}: removes the theme, the groups below it and their cameras.
        /// </summary>
        private static Reply Delete(Store store, Request request)
        {
            var group = Group(store, request.Get("id"));
            if (group == null)
            {
                return Unknown("主题");
            }
            foreach (var gone in Rows.Subtree(Groups(store), group))
            {
                Entries(store).Where(e => (string)e["groupId"] == (string)gone["id"]).ToList().ForEach(e => e.Remove());
                gone.Remove();
            }
            return Reply.Ok();
        }

        /// <summary>
        /// {"id","users":[{"userId","access"}]}: shares the theme with those users (replacing an earlier share
        /// with the same user).
        /// </summary>
        private static Reply Share(Store store, Request request)
        {
            var group = Group(store, request.Get("id"));
            var users = (request.Json?["users"] as JArray)?.OfType<JObject>().ToList();
            if (group == null || users == null || users.Any(u => store.Find("auth", "users", "Id", (string)u["userId"]) == null))
            {
                return Unknown("主题或用户");
            }
            var shares = (JArray)group["shares"];
            foreach (var user in users)
            {
                shares.OfType<JObject>().Where(s => (string)s["userId"] == (string)user["userId"]).ToList().ForEach(s => s.Remove());
                shares.Add(new JObject { ["userId"] = user["userId"], ["access"] = user["access"] });
            }
            return Reply.Ok();
        }

        /// <summary>
        /// {"list":[{"id","pid","ssequence"}]}: sets the sequence of each theme (pid absent) or of each camera id
        /// within the theme pid; "002" (and nothing changed) when one of them is unknown.
        /// </summary>
        private static Reply Order(Store store, Request request)
        {
            var items = (request.Json?["list"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            var targets = items.Select(i => string.IsNullOrEmpty((string)i["pid"])
                ? Group(store, (string)i["id"])
                : Entries(store).FirstOrDefault(e => (string)e["groupId"] == (string)i["pid"] && (string)e["cameraId"] == (string)i["id"])).ToList();
            if (targets.Any(t => t == null))
            {
                return Unknown("主题或镜头");
            }
            for (int i = 0; i < items.Count; i++)
            {
                targets[i]["ssequence"] = items[i]["ssequence"];
            }
            return Reply.Ok();
        }
    }
}
