// Stand-in for the CloudKnow look-up server (/ckJoint/joint/cloudKnow) that CloudKnowService calls on the police
// network: person (idcard), phone (dhhm) and vehicle (carno[, cjh]) look-ups. Data: area "cloudKnow".
using System.Globalization;
using System.Web;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// The query values come URL-encoded twice. The reply's "URL" is the page of the record found for a 3A account
    /// (useraccount = a login name); null with the reason in "msg" otherwise.
    /// </summary>
    public class CloudKnowHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the look-up path (no 3A session needed).
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/ckJoint/joint/cloudKnow", r => Lookup(store, r), false);
        }

        private static Reply Lookup(Store store, Request request)
        {
            System.Func<string, string> get = name => request.Query[name] == null ? null : HttpUtility.UrlDecode(request.Query[name]);
            JObject found = null;
            string kind = null;
            if (store.Find("auth", "users", "LoginName", get("useraccount")) == null)
            {
                return Reply.Json(new JObject { ["URL"] = null, ["msg"] = "账号无权查询" });
            }
            if (get("idcard") != null)
            {
                kind = "person";
                found = store.Find("cloudKnow", "persons", "idcard", get("idcard"));
            }
            else if (get("dhhm") != null)
            {
                kind = "phone";
                found = store.Find("cloudKnow", "phones", "dhhm", get("dhhm"));
            }
            else if (get("carno") != null)
            {
                kind = "vehicle";
                found = store.Find("cloudKnow", "vehicles", "carno", get("carno"));
                if (found != null && get("cjh") != null && get("cjh") != (string)found["cjh"])
                {
                    found = null;
                }
            }
            if (found == null)
            {
                return Reply.Json(new JObject { ["URL"] = null, ["msg"] = "未查到相关信息" });
            }
            var url = string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/ckJoint/joint/page?type={1}&id={2}", store.Port, kind, found["id"]);
            return Reply.Json(new JObject { ["URL"] = url, ["msg"] = "成功" });
        }
    }
}
