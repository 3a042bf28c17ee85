/*
 * Builds request URLs for phone-number, identity-card and vehicle searches on a remote query
 * service, and posts them to get a CloudKnowResponse. The base address depends on ClientConfig's
 * IsPoliceNetwork flag and, on that network, an app setting. Each URL-style search URL-encodes its
 * parameters twice into the query string and posts an empty body. The CallCloudKnow overloads do
 * the posting, and the two that check the network flag throw NotSupportedException outside the
 * police network. A reply that fails to deserialize raises an exception carrying the raw JSON.
 */
using System;
using System.Text;
using System.Web;
using LansaLin.Entities.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Service.ServerJsonModel.CloudKnow;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public static class CloudKnowService
    {
        /// <summary>
        /// The flag is read from ClientConfig.Instance on every access, so a change to it affects
        /// the next URL built and the next call.
        /// </summary>
        private static bool IsPoliceNetwork { get { return Entities.Entities.ClientConfig.Instance.IsPoliceNetwork; } }

        /// <summary>
        /// 云知道服务地址
        /// </summary>
        private static string CloudKnowServer
        {
            get
            {
                if (IsPoliceNetwork)
                {
                    // The CloudKnowServer app setting overrides the built-in default. The value
                    // must end with a slash, because CloudKnowUrl appends its path directly.
                    return System.Configuration.ConfigurationManager.AppSettings["CloudKnowServer"] ?? "http://203.0.113.10:8080/";
                }
                else
                {
                    return "http://ip:port(待定)/";
                }
            }
        }

        /// <summary>
        /// 云知道实际URL
        /// </summary>
        private static string CloudKnowUrl
        {
            // The base address is followed directly by ckJoint/joint/cloudKnow, with no separator
            // added.
            get { return string.Format("{0}ckJoint/joint/cloudKnow", CloudKnowServer); }
        }

        /// <summary>
        ///  转换成2次Utf8得url算法
        /// </summary>
        /// <param name="urlParam"></param>
        /// <returns></returns>
        private static string ToTwiceUtf8EncodedUrlString(string urlParam)
        {
            //Encode two times.  
            return HttpUtility.UrlEncode(HttpUtility.UrlEncode(urlParam, Encoding.UTF8));
        }

        #region 根据请求参数得到完整的URL
        /// <summary>
        /// 根据请求参数得到完整的URL（电话）
        /// </summary>
        /// <param name="username">用户名（页面输入）</param>
        /// <param name="useraccount">用户账号（登录账号）</param>
        /// <param name="dhhm">电话号码</param>
        /// <returns></returns>
        public static string GetWebRequestUrl_SearchPhoneNumber(string username, string useraccount, string dhhm)
        {
            // Each value is URL-encoded twice, so the receiver must decode twice; for example, "a
            // b" becomes "a+b" after the first pass and "a%2bb" after the second. A null value
            // stays null and adds nothing after the equals sign.
            username = ToTwiceUtf8EncodedUrlString(username);
            useraccount = ToTwiceUtf8EncodedUrlString(useraccount);
            dhhm = ToTwiceUtf8EncodedUrlString(dhhm);
            // The search kind is chosen by the parameter name, here dhhm, appended after username
            // and useraccount.
            return CloudKnowUrl + "?username=" + username + "&useraccount=" + useraccount + "&dhhm=" + dhhm;
        }
        public static string GetWebRequestUrl_SearchPhoneNumber(SeachPhoneNumberRequest req)
        {
            // Forwards the request's fields unchanged; a null req throws NullReferenceException.
            return GetWebRequestUrl_SearchPhoneNumber(req.username, req.useraccount, req.dhhm);
        }
        /// <summary>
        /// 根据请求参数得到完整的URL（身份证）
        /// </summary>
        /// <param name="username">用户名（页面输入）</param>
        /// <param name="useraccount">用户账号（登录账号）</param>
        /// <param name="idcard">身份证</param>
        /// <returns></returns>
        public static string GetWebRequestUrl_SearchIDCardNumber(string username, string useraccount, string idcard)
        {
            username = ToTwiceUtf8EncodedUrlString(username);
            useraccount = ToTwiceUtf8EncodedUrlString(useraccount);
            idcard = ToTwiceUtf8EncodedUrlString(idcard);
            // This matches the phone search except that the last parameter is idcard.
            return CloudKnowUrl + "?username=" + username + "&useraccount=" + useraccount + "&idcard=" + idcard;
        }
        public static string GetWebRequestUrl_SearchIDCardNumber(SearchIDCardNumberRequest req)
        {
            return GetWebRequestUrl_SearchIDCardNumber(req.username, req.useraccount, req.idcard);
        }
        /// <summary>
        /// 根据请求参数得到完整的URL（车辆）
        /// </summary>
        /// <param name="username">用户名（页面输入）</param>
        /// <param name="useraccount">用户账号（登录账号）</param>
        /// <param name="carno">车牌号</param>
        /// <param name="cjh">车架号</param>
        /// <returns></returns>
        public static string GetWebRequestUrl_SearchVehicle(string username, string useraccount, string carno, string cjh = "")
        {
            username = ToTwiceUtf8EncodedUrlString(username);
            useraccount = ToTwiceUtf8EncodedUrlString(useraccount);
            carno = ToTwiceUtf8EncodedUrlString(carno);

            var url = CloudKnowUrl + "?username=" + username + "&useraccount=" + useraccount + "&carno=" + carno;
            // cjh is added only when it is non-empty, so the default "" leaves it out of the URL
            // entirely.
            if (!string.IsNullOrEmpty(cjh))
            {
                cjh = ToTwiceUtf8EncodedUrlString(cjh);
                url += "&cjh=" + cjh;
            }
            return url;
        }
        public static string GetWebRequestUrl_SearchVehicle(SearchVehicleRequest req)
        {
            return GetWebRequestUrl_SearchVehicle(req.username, req.useraccount, req.carno, req.cjh);
        }
        #endregion
        #region 调用3A的云知道接口，得到返回的JSON字符串
        /// <summary>
        /// 调用3A提供的获取云知道信息接口，得到返回的JSON字符串
        /// </summary>
        /// <param name="strUrl">完整的URL字符串</param>
        /// <param name="strParam">参数字符串（可空）</param>
        /// <returns>返回3A返回的CloudKnowResponse类JSON字符串</returns>
        private static string CallCloudKnow(string strUrl, string strParam)
        {
            // The network check happens before any request is sent.
            if (!IsPoliceNetwork)
            {
                throw new NotSupportedException("非公安网暂不支持");
            }
            // strParam is the POST body; the search methods pass "" because their parameters are
            // already in the URL.
            return HttpWebServerContext.HttpPostDownLoadString(strUrl, strParam);
        }
        private static string CallCloudKnow(string strReq)
        {
            // This overload does no network check itself; the generic overload checks before
            // calling it.
            return HttpWebServerContext.HttpPostDownLoadString(CloudKnowUrl, strReq);
        }

        private static CloudKnowResponse CallCloudKnow<T>(T req) where T : ICloudKnowRequest
        {
            // The request is serialized before the network check, so a serialization error
            // surfaces even off the police network.
            var json = req.SerializeObject();
            if (!IsPoliceNetwork)
            {
                throw new NotSupportedException("非公安网暂不支持");
            }
            var respJson = CallCloudKnow(json);
            var resp = respJson.DeserializeJsonToObject<CloudKnowResponse>(IsNewtonsoft: true);
            if (resp != null) return resp;
            throw new Exception($"解析云知道返回的Json字符串失败!{nameof(respJson)}:{respJson}");
        }
        #endregion

        public static CloudKnowResponse SearchPhoneNumber(SeachPhoneNumberRequest req)
        {
            // The query travels in the URL with an empty body. A reply that deserializes to null
            // throws, with the raw JSON in the message.
            var respJson = CallCloudKnow(GetWebRequestUrl_SearchPhoneNumber(req), "");
            var resp = respJson.DeserializeJsonToObject<CloudKnowResponse>(IsNewtonsoft: true);
            if (resp != null) return resp;
            throw new Exception($"解析云知道返回的Json字符串失败!{nameof(respJson)}:{respJson}");
        }
        public static CloudKnowResponse SearchIDCardNumber(SearchIDCardNumberRequest req)
        {
            // Follows the same flow as SearchPhoneNumber, with the URL built from the
            // identity-card request.
            var respJson = CallCloudKnow(GetWebRequestUrl_SearchIDCardNumber(req), "");
            var resp = respJson.DeserializeJsonToObject<CloudKnowResponse>(IsNewtonsoft: true);
            if (resp != null) return resp;
            throw new Exception($"解析云知道返回的Json字符串失败!{nameof(respJson)}:{respJson}");
        }
        public static CloudKnowResponse SearchVehicle(SearchVehicleRequest req)
        {
            // Follows the same flow as SearchPhoneNumber; the frame number is included only when
            // set.
            var respJson = CallCloudKnow(GetWebRequestUrl_SearchVehicle(req), "");
            var resp = respJson.DeserializeJsonToObject<CloudKnowResponse>(IsNewtonsoft: true);
            if (resp != null) return resp;
            throw new Exception($"解析云知道返回的Json字符串失败!{nameof(respJson)}:{respJson}");
        }
    }
}
