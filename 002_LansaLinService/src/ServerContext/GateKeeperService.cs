/*
 * Relays a request through a gateway. The caller's form fields are extended with the destination
 * URL and fixed application name, version and device fields, then URL-encoded as one UTF-8 form
 * body. The body is POSTed to a gateway address built from ClientConfig, and the reply body comes
 * back as text. HTTP errors become return values rather than exceptions.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using LansaLin.Entities.Entities;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// 网关代理服务
    /// </summary>
    public static class GateKeeperService
    {
        /// <summary>
        /// 静态比对点击全网查询发送请求接口
        /// </summary>
        /// <param name="destinationURL">核心服务器的API地址：PacketServer.PACKET</param>
        /// <param name="paramDict">需要发送到核心服务器的HTTP请求中的参数集合</param>
        /// <returns>服务器返回的结果</returns>
        public static string SendData(string destinationURL, Dictionary<string, string> paramDict)
        {
            // A null dictionary is replaced so the four gateway fields can still be added. A
            // caller's dictionary is modified in place, and Add throws if it already holds any of
            // those keys, so passing the same dictionary twice fails on the second call.
            if (paramDict == null)
            {
                paramDict = new Dictionary<string, string>();
            }
            string tempAppUrl = destinationURL;
            string tempAppName = "lansalin";
            string tempAppVersion = "v0.01.20160819";
            string tempAppDevice = "{\"deviceUuid\":\"45281a58s1\",\"deviceVersion\":\"6.0\",\"deviceName\":\"sss5154\",\"plateform\":\"Android\",\"model\":\"HUAWEI NXT-AL10\",\"bingoDeviceId\":\"\",\"meid\":\"860797032774705\"}";
            paramDict.Add("APP_URL", tempAppUrl);
            paramDict.Add("APP_NAME", tempAppName);
            paramDict.Add("APP_VERSION", tempAppVersion);
            paramDict.Add("APP_DEVICE", tempAppDevice);
            string tempParam = getRequestData(paramDict, Encoding.UTF8);
            try
            {
                //构造http请求
                byte[] data = Encoding.UTF8.GetBytes(tempParam);
                // The gateway address is rebuilt from ClientConfig on each call.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GateKeeperURL);
                //设置30秒超时
                request.Timeout = 30000;
                //设置请求方式为POST，请求参数在body里传输
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = data.Length;
                //获得request的输出流
                Stream reqstream = request.GetRequestStream();
                //把参数写入到请求流中
                reqstream.Write(data, 0, data.Length);
                using (WebResponse resp = request.GetResponse())
                {
                    //响应流中读取服务器返回的结果
                    return new StreamReader(resp.GetResponseStream()).ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // On a WebException the error response body is returned if the server sent one,
                // otherwise the exception text. Callers can tell these from a normal reply only by
                // their content. Other exception types propagate.
                string result = null;
                //接受错误信息
                if (ex.Response != null)
                {
                    using (ex.Response)
                    {
                        result = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                    }
                }
                else
                {
                    result = ex.ToString();
                }
                return result;
            }
        }

        private static string getRequestData(Dictionary<string, string> param, Encoding encode)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var item in param)
            {
                // Values are URL-encoded in the given encoding but keys are not: an entry params =
                // "a b" becomes params=a+b.
                builder.Append(item.Key).Append("=").Append(HttpUtility.UrlEncode(item.Value, encode)).Append("&");
            }
            // Drops the trailing '&'. An empty dictionary would make Remove throw, which SendData
            // avoids by always adding four fields first.
            builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }



        private static string GateKeeperURL
        {
            get
            {
                string rtnStr = string.Format("http://{0}:{1}/supp/httpClient",
                        ClientConfig.Instance.GateKeeperIp,
                        ClientConfig.Instance.GateKeeperPort);
                return rtnStr;
            }
        }
    }
}
