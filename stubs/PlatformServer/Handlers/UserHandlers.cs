// Stand-in for the 3A server's user and organisation endpoints that UserInfoServerContext (find users,
// user and org), XHOnlineUserServiceContext and AAAService.GetAllOrgsByUserId call.
// Data: area "org" (orgs, online, lastLogin), users from area "auth".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Users and the organisation tree; all behind a session.
    /// </summary>
    public class UserHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the user and org paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/user/findUserAsyn.do", r => FindUsers(store, r));
            router.Add("/AAA/xEye/user/findUserByIdOrKeyword.do", r => FindUsersByKeyword(store, r));
            router.Add("/AAA/xEye/user/findUserAndOrgInfo.do", r => UserAndOrg(store, r));
            router.Add("/AAA/xEye/mess/getMessInfo.do", r => OnlineUser(store, r));
            router.Add("/AAA/xEye/label/getAllOrgsByUserId.do", r => OrgsOfUser(store, r));
        }

        private static IEnumerable<JObject> Orgs(Store store)
        {
            return ((JArray)store.Area("org")["orgs"]).OfType<JObject>();
        }

        private static IEnumerable<JObject> Users(Store store)
        {
            return ((JArray)store.Area("auth")["users"]).OfType<JObject>();
        }

        /// <summary>
        /// An org and every org below it (none for an unknown org).
        /// </summary>
        private static List<JObject> Subtree(Store store, string orgId)
        {
            var org = store.Find("org", "orgs", "Id", orgId);
            return org == null ? new List<JObject>() : Rows.Subtree(Orgs(store), org);
        }

        private static JObject OrgNode(JObject org)
        {
            return new JObject { ["id"] = org["Id"], ["name"] = org["Name"], ["pid"] = org["Pid"], ["ssequence"] = org["Sequence"], ["type"] = 1 };
        }

        private static JObject UserNode(JObject user)
        {
            return new JObject
            {
                ["id"] = user["Id"], ["name"] = user["NickName"], ["nickName"] = user["NickName"], ["pid"] = user["InstitutionId"],
                ["ssequence"] = user["Userid_Int"], ["type"] = 2, ["policeno"] = user["PoliceNo"], ["postName"] = user["PostName"]
            };
        }

        /// <summary>
        /// {"UserId","SendId"}: the sub-orgs (type 1) and users (type 2) directly under org SendId; without
        /// SendId, the asking user's own org.
        /// </summary>
        private static Reply FindUsers(Store store, Request request)
        {
            var orgId = request.Get("SendId");
            var nodes = new JArray();
            if (string.IsNullOrEmpty(orgId))
            {
                var me = store.Find("auth", "users", "Id", request.Get("UserId"));
                foreach (var org in Orgs(store).Where(o => me != null && (string)o["Id"] == (string)me["InstitutionId"]))
                {
                    nodes.Add(OrgNode(org));
                }
            }
            else
            {
                foreach (var org in Orgs(store).Where(o => (string)o["Pid"] == orgId))
                {
                    nodes.Add(OrgNode(org));
                }
                foreach (var user in Users(store).Where(u => (string)u["InstitutionId"] == orgId))
                {
                    nodes.Add(UserNode(user));
                }
            }
            return Reply.Ok("result", nodes);
        }

        /// <summary>
        /// {"UserId","SendId","KeyWord"}: users (type 2) in org SendId and below (all orgs without it) whose
        /// name, login name or police number contains KeyWord.
        /// </summary>
        private static Reply FindUsersByKeyword(Store store, Request request)
        {
            var orgId = request.Get("SendId");
            var keyword = request.Get("KeyWord") ?? "";
            var orgIds = string.IsNullOrEmpty(orgId) ? null : new HashSet<string>(Subtree(store, orgId).Select(o => (string)o["Id"]));
            var nodes = new JArray();
            foreach (var user in Users(store))
            {
                bool inOrg = orgIds == null || orgIds.Contains((string)user["InstitutionId"]);
                bool matches = new[] { "NickName", "LoginName", "PoliceNo" }.Any(f => ((string)user[f] ?? "").Contains(keyword));
                if (inOrg && matches)
                {
                    nodes.Add(UserNode(user));
                }
            }
            return Reply.Ok("result", nodes);
        }

        /// <summary>
        /// {"userid"}: "UserMap" with the user's name and org.
        /// </summary>
        private static Reply UserAndOrg(Store store, Request request)
        {
            var user = store.Find("auth", "users", "Id", request.Get("userid"));
            if (user == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var org = store.Find("org", "orgs", "Id", (string)user["InstitutionId"]);
            var map = new JObject { ["Id"] = user["Id"], ["Name"] = user["NickName"], ["OrgId"] = user["InstitutionId"], ["OrgName"] = org?["Name"] };
            return Reply.Ok("UserMap", map);
        }

        /// <summary>
        /// {"UserId"}: "XhOnlineUser" with the login before the current one (address, time, seconds online) and
        /// the open sessions.
        /// </summary>
        private static Reply OnlineUser(Store store, Request request)
        {
            var user = store.Find("auth", "users", "Id", request.Get("UserId"));
            if (user == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var userId = (string)user["Id"];
            var last = (JObject)(store.Area("org")["lastLogin"]?[userId]?.DeepClone() ?? new JObject());
            last["UserId"] = userId;
            last["LoginName"] = user["LoginName"];
            last["OnlineCount"] = store.SessionCount(userId);
            return Reply.Ok("XhOnlineUser", last);
        }

        /// <summary>
        /// {"UserId"}: "Orgs", the flat list of the user's org and those below it; the user's org is sent
        /// with Pid "0" so that the client makes it the root.
        /// </summary>
        private static Reply OrgsOfUser(Store store, Request request)
        {
            var user = store.Find("auth", "users", "Id", request.Get("UserId"));
            if (user == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var orgs = new JArray();
            foreach (var org in Subtree(store, (string)user["InstitutionId"]))
            {
                var node = new JObject { ["Id"] = org["Id"], ["Pid"] = orgs.Count == 0 ? "0" : org["Pid"], ["Name"] = org["Name"] };
                orgs.Add(node);
            }
            return Reply.Ok("Orgs", orgs);
        }
    }
}
