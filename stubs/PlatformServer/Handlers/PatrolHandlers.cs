// Stand-in for the 3A server's patrol-group endpoints (patrolGroup/...) that PatrolServerContext calls;
// the group update goes through the common table endpoint (table 8). Data: area "patrol" (groups, cameras).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// A user's patrol groups and their cameras; all behind a session. Groups are stored as the
    /// client sends them (Id, PatrolName, UserId, PatrolTimes, PatrolTimeInterval, PatrolNo,
    /// SValidState), cameras likewise (Id, PatrolGroupId, ChannelId, ChannelName, PatrolNo, SValidState).
    /// </summary>
    public class PatrolHandlers : IHandlerSet
    {
        /// <summary>
        /// Fields of the client's request models that are not stored.
        /// </summary>
        private static readonly string[] NotStored = { "TableId", "Action", "RetCode", "Msg", "Body" };

        /// <summary>
        /// Registers the patrol paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/patrolGroup/getPatrolList.do", r => List(store, r));
            router.Add("/AAA/xEye/patrolGroup/addPatrolGroup.do", r => AddGroup(store, r));
            router.Add("/AAA/xEye/patrolGroup/addChannelToPatrolGroup.do", r => AddCameras(store, r.Get("UserId"), new JArray(r.Json ?? new JObject())));
            router.Add("/AAA/xEye/patrolGroup/multiAddPatrolGroup.do", r => AddCameras(store, r.Get("UserId"), Rows.Array(r, "info")));
            router.Add("/AAA/xEye/patrolGroup/deletePatrolGroup.do", r => DeleteGroup(store, r));
            router.Add("/AAA/xEye/patrolGroup/delChannelToPatrolGroup.do", r => DeleteCamera(store, r));
        }

        private static JObject Group(Store store, string groupId, string userId)
        {
            return Rows.All(store, "patrol", "groups").FirstOrDefault(g => groupId != null && Rows.Field(g, "Id") == groupId
                && (userId == null || Rows.Field(g, "UserId") == userId));
        }

        /// <summary>
        /// {"Id","PatrolName","UserId"}: "PatrolGroupList" the user's groups (only the one with Id, or
        /// with that name, when given) in PatrolNo order, "ChannelToPatrolGroupList" their cameras;
        /// "002" for an unknown user.
        /// </summary>
        private static Reply List(Store store, Request request)
        {
            var userId = request.Get("UserId");
            if (!Rows.IsUser(store, userId))
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var id = request.Get("Id");
            var name = request.Get("PatrolName");
            var groups = Rows.All(store, "patrol", "groups")
                .Where(g => Rows.Field(g, "UserId") == userId && (string.IsNullOrEmpty(id) || Rows.Field(g, "Id") == id)
                    && (string.IsNullOrEmpty(name) || Rows.Field(g, "PatrolName") == name))
                .OrderBy(g => (int?)g.GetValue("PatrolNo", System.StringComparison.OrdinalIgnoreCase) ?? 0).ToList();
            var ids = groups.Select(g => Rows.Field(g, "Id")).ToList();
            var cameras = Rows.All(store, "patrol", "cameras").Where(c => ids.Contains(Rows.Field(c, "PatrolGroupId")))
                .OrderBy(c => (int?)c.GetValue("PatrolNo", System.StringComparison.OrdinalIgnoreCase) ?? 0);
            var json = new JObject
            {
                ["retCode"] = "000",
                ["msg"] = "成功",
                ["PatrolGroupList"] = new JArray(groups),
                ["ChannelToPatrolGroupList"] = new JArray(cameras)
            };
            return Reply.Json(json);
        }

        /// <summary>
        /// A group: stored with a new Id when it has none and the next PatrolNo of the user when it has
        /// 0; "002" for an unknown user, "001" without a name.
        /// </summary>
        private static Reply AddGroup(Store store, Request request)
        {
            var group = Rows.Body(request, NotStored);
            var userId = Rows.Field(group, "UserId");
            if (!Rows.IsUser(store, userId))
            {
                return Reply.Envelope("002", "用户不存在");
            }
            if (string.IsNullOrEmpty(Rows.Field(group, "PatrolName")))
            {
                return Reply.Envelope("001", "轮巡组名称不能为空");
            }
            Rows.EnsureId(group);
            if (Rows.Field(group, "PatrolNo") == null || Rows.Field(group, "PatrolNo") == "0")
            {
                Rows.Set(group, "PatrolNo", Rows.All(store, "patrol", "groups").Count(g => Rows.Field(g, "UserId") == userId) + 1);
            }
            Rows.Table(store, "patrol", "groups").Add(group);
            return Reply.Ok("PatrolGroupList", new JArray(group));
        }

        /// <summary>
        /// Cameras (one, or the "info" list with "UserId"), each into its PatrolGroupId (with the next
        /// PatrolNo of the group when it has 0); none is added when a group is unknown (or not the user's) ("002").
        /// </summary>
        private static Reply AddCameras(Store store, string userId, JArray cameras)
        {
            if (cameras.OfType<JObject>().Any(c => Group(store, Rows.Field(c, "PatrolGroupId"), userId) == null))
            {
                return Reply.Envelope("002", "轮巡组不存在");
            }
            var table = Rows.Table(store, "patrol", "cameras");
            foreach (JObject item in cameras)
            {
                var camera = (JObject)item.DeepClone();
                foreach (var name in NotStored)
                {
                    camera.Remove(name);
                }
                Rows.EnsureId(camera);
                var groupId = Rows.Field(camera, "PatrolGroupId");
                if (Rows.Field(camera, "PatrolNo") == null || Rows.Field(camera, "PatrolNo") == "0")
                {
                    Rows.Set(camera, "PatrolNo", table.OfType<JObject>().Count(c => Rows.Field(c, "PatrolGroupId") == groupId) + 1);
                }
                table.Add(camera);
            }
            return Reply.Ok();
        }

        /// <summary>
        /// {"Id","UserId"}: removes the user's group and its cameras; "002" when there is none.
        /// </summary>
        private static Reply DeleteGroup(Store store, Request request)
        {
            var group = Group(store, request.Get("Id"), request.Get("UserId") ?? "");
            if (group == null)
            {
                return Reply.Envelope("002", "轮巡组不存在");
            }
            var id = Rows.Field(group, "Id");
            Rows.All(store, "patrol", "cameras").Where(c => Rows.Field(c, "PatrolGroupId") == id).ToList().ForEach(c => c.Remove());
            group.Remove();
            return Reply.Ok();
        }

        /// <summary>
        /// {"Id"} or {"PatrolGroupId","ChannelId"}: removes that camera of a group; "002" when there is none.
        /// </summary>
        private static Reply DeleteCamera(Store store, Request request)
        {
            var id = request.Get("Id");
            var camera = Rows.All(store, "patrol", "cameras").FirstOrDefault(c => string.IsNullOrEmpty(id)
                ? Rows.Field(c, "PatrolGroupId") == request.Get("PatrolGroupId") && Rows.Field(c, "ChannelId") == request.Get("ChannelId")
                : Rows.Field(c, "Id") == id);
            if (camera == null)
            {
                return Reply.Envelope("002", "轮巡组镜头不存在");
            }
            camera.Remove();
            return Reply.Ok();
        }
    }
}
