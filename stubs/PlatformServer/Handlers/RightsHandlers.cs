// Stand-in for the 3A server's rights endpoints that CompetenceServerContext (modules, operations),
// UserPtzStatusServiceContext and CommonServerContext.GetPlatforlaberHistory call.
// Data: area "rights" (modules, operates, grants per user id).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// What a user may do, from his grants; all behind a session.
    /// </summary>
    public class RightsHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the rights paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/client/getClientModuleDirect.do", r => Modules(store, r));
            router.Add("/AAA/xEye/client/getOperateByUidV1.do", r => Operates(store, r));
            router.Add("/AAA/xEye/channel/getUserPTZstatus.do", r => PtzStatus(store, r));
            router.Add("/AAA/xEye/channel/getPlatforlaberHistory.do", r => PtzAndHistory(store, r));
        }

        /// <summary>
        /// The grants of a user: an empty object for a user without any.
        /// </summary>
        private static JObject Grants(Store store, string userId)
        {
            return store.Area("rights")["grants"]?[userId ?? ""] as JObject ?? new JObject();
        }

        private static bool Granted(JObject grants, string list, string id)
        {
            return (grants[list] as JArray)?.Any(t => (string)t == id) == true;
        }

        /// <summary>
        /// {"userid"}: "Result", the modules granted to the user.
        /// </summary>
        private static Reply Modules(Store store, Request request)
        {
            var grants = Grants(store, request.Get("userid"));
            var modules = ((JArray)store.Area("rights")["modules"]).Where(m => Granted(grants, "modules", (string)m["Id"]));
            return Reply.Ok("Result", new JArray(modules));
        }

        /// <summary>
        /// {"userid","moduleid"}: "Result", the operations of that module granted to the user.
        /// </summary>
        private static Reply Operates(Store store, Request request)
        {
            var grants = Grants(store, request.Get("userid"));
            var moduleId = request.Get("moduleid");
            var operates = ((JArray)store.Area("rights")["operates"])
                .Where(o => (string)o["ModuleId"] == moduleId && Granted(grants, "operates", (string)o["Id"]));
            return Reply.Ok("Result", new JArray(operates));
        }

        /// <summary>
        /// {"cameraId","userId"}: "status" 1 when the user may steer that camera, else 0.
        /// </summary>
        private static Reply PtzStatus(Store store, Request request)
        {
            var grants = Grants(store, request.Get("userId"));
            return Reply.Ok("status", Granted(grants, "ptzCameras", request.Get("cameraId")) ? 1 : 0);
        }

        /// <summary>
        /// {"userid"}: the cameras, orgs and platforms where the user may steer (Psz) and play back (History).
        /// </summary>
        private static Reply PtzAndHistory(Store store, Request request)
        {
            var grants = Grants(store, request.Get("userid"));
            var json = new JObject
            {
                ["retCode"] = "000",
                ["msg"] = "成功",
                ["listPsz"] = grants["ptzCameras"] ?? new JArray(),
                ["OrglistPsz"] = grants["ptzOrgs"] ?? new JArray(),
                ["PlatlistPsz"] = grants["ptzPlatforms"] ?? new JArray(),
                ["listHistory"] = grants["historyCameras"] ?? new JArray(),
                ["OrglistHistory"] = grants["historyOrgs"] ?? new JArray(),
                ["PlatlistHistory"] = grants["historyPlatforms"] ?? new JArray()
            };
            return Reply.Json(json);
        }
    }
}
