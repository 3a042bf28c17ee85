// Stand-in for the 3A server's client-configuration endpoints that ConfigServerContext (GetConfig,
// GetXinlingConfig), ServerInfoService and XhSdkErrorService call. Data: area "config".
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Client configuration, server time and SDK error texts; all behind a session.
    /// </summary>
    public class ConfigHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the configuration paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/client/getClientConfigListByUid/v.do", r => ClientConfig(store, r));
            router.Add("/AAA/xEye/client/getXinlingConfig.do", r => Addressed(store, r, "xinling"));
            router.Add("/AAA/xEye/case/getServiceDate.do", r => Reply.Text(DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)));
            router.Add("/AAA/xEye/mess/erroCodeList.do", r => SdkErrors(store, r));
        }

        /// <summary>
        /// A config block with every "...Ip"/"...IP" set to 127.0.0.1 and every "...Port" to this server's port.
        /// </summary>
        private static JObject PointHere(Store store, string block)
        {
            var config = (JObject)store.Area("config")[block].DeepClone();
            foreach (var property in config.Properties())
            {
                if (property.Name.EndsWith("Ip", StringComparison.OrdinalIgnoreCase))
                {
                    property.Value = "127.0.0.1";
                }
                else if (property.Name.EndsWith("Port", StringComparison.OrdinalIgnoreCase))
                {
                    property.Value = store.Port.ToString(CultureInfo.InvariantCulture);
                }
            }
            return config;
        }

        /// <summary>
        /// {"userid"}: "Result" the client config, "IsPoliceNetwork" beside it; "002" for an unknown user.
        /// </summary>
        private static Reply ClientConfig(Store store, Request request)
        {
            if (store.Find("auth", "users", "Id", request.Get("userid")) == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var json = new JObject
            {
                ["retCode"] = "000",
                ["msg"] = "成功",
                ["IsPoliceNetwork"] = store.Area("config")["isPoliceNetwork"],
                ["Result"] = PointHere(store, "client")
            };
            return Reply.Json(json);
        }

        /// <summary>
        /// {"userid"}: "Result" the given config block; "002" for an unknown user.
        /// </summary>
        private static Reply Addressed(Store store, Request request, string block)
        {
            if (store.Find("auth", "users", "Id", request.Get("userid")) == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            return Reply.Ok("Result", PointHere(store, block));
        }

        /// <summary>
        /// {"Userid","Update"}: "Body", the error texts changed after Update (yyyyMMddHHmmss; all without it).
        /// </summary>
        private static Reply SdkErrors(Store store, Request request)
        {
            var since = request.Get("Update") ?? "";
            var errors = ((JArray)store.Area("config")["sdkErrors"]).OfType<JObject>()
                .Where(e => string.CompareOrdinal((string)e["UpdateTime"], since) > 0);
            return Reply.Ok("Body", new JArray(errors));
        }
    }
}
