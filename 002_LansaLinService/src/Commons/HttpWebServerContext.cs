/*
 * Wraps outbound HTTP work for the service as static helpers: GET and POST calls that return the
 * response body as a string, stream-returning requests, file and image downloads to disk, file
 * uploads, and a ping check. Most string-returning helpers share one pattern: log the request
 * through LogCallServiceIn, send with a WebClient, pass the body to SessionTimeOut, log the
 * outcome through LogCallServiceOut, and return the body. A WebException is logged and turned into
 * an empty string, or into a synthetic retCode "009" JSON when the connection was refused. Many
 * helpers add shared session headers through WebClientHelp.HeaderLoadSession before sending.
 * MyWebClient exists only so the POST overloads with a timeout argument can raise the request
 * timeouts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using Newtonsoft.Json;
using LansaLin.Commons;
using LansaLin.Tools;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
namespace LansaLin.Service.Commons
{
    /// <summary>
    /// Stateless static helper class; each call builds and disposes its own client, so the helpers
    /// carry no state between calls.
    /// </summary>
    public class HttpWebServerContext
    {
        /// <summary>
        /// Get方式调用RESTFULL服务,返回JSON字符串，通过DonwloadString方法调用，服务没有鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string HttpGetDownLoadString(string url)
        {
            // Only WebException is caught here; other exceptions, such as a malformed URL, reach
            // the caller.
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                // Session headers are added before the request is sent. Unlike most helpers, this
                // one does not call SessionTimeOut on the result.
                WebClientHelp.HeaderLoadSession(webclient);
                try
                {
                    return webclient.DownloadString(url);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}", url);
                    LogHelper.Logger.Error(msg, ex);
                }
                // Reached only after a logged WebException, so callers see an empty string for any
                // transport or HTTP error status.
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens a GET request and hands back the raw response stream. There is no try/catch, so
        /// network and HTTP errors propagate, and the caller owns the stream and must close it.
        /// </summary>
        public static System.IO.Stream HttpGetFileStream(string url, string token = "")
        {
            // The as-cast yields null for schemes that do not create an HttpWebRequest, such as
            // file or ftp URLs, and the method then returns null.
            var request = WebRequest.Create(url) as HttpWebRequest;
            if (request == null)
            {
                return null;
            }

            request.Method = "GET";
            request.Accept = "text/html, application/xhtml+xml, image/jxr, */*";
            request.Headers["Accept-Language"] = "zh-CN";
            request.Headers["Accept-Encoding"] = "gzip, deflate";
            // The accessToken header is sent only when a non-blank token is passed; the default
            // empty token leaves the request without it.
            if (!string.IsNullOrWhiteSpace(token))
            {
                request.Headers["accessToken"] = token;
            }

            return request.GetResponse().GetResponseStream();

        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回JSON字符串，通过UploadString方法调用，服务不需要鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <param name="headInfos"></param>
        /// <returns></returns>
        public static string HttpPostDownLoadString(string url, string data, Dictionary<string, string> headInfos)
        {
            // Delegates with timeout 0, which leaves MyWebClient at its base timeouts. This path
            // never calls WebClientHelp.HeaderLoadSession, so only the caller's headInfos are
            // added.
            return HttpPostDownLoadString(url, data, headInfos, 0);
        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回JSON字符串，通过UploadString方法调用，服务不需要鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <param name="headInfos"></param>
        /// <param name="timeout">超时时间，只能增加，不能缩减</param>
        /// <returns></returns>
        public static string HttpPostDownLoadString(string url, string data, Dictionary<string, string> headInfos, int timeout = 0)
        {
            string resultJson = "";
            LogCallServiceIn(url, data);
            using (MyWebClient webclient = new MyWebClient())
            {
                // Base values are 100 s for the connection timeout and 300 s for reads and writes,
                // plus the extra milliseconds. For example, timeout 20000 gives 120000 ms and
                // 320000 ms. MyWebClient applies a value only if it exceeds the request's own, so
                // a negative timeout has no effect.
                webclient.Timeout = 1000 * 100 + timeout;
                webclient.ReadWriteTimeout = 1000 * 300 + timeout;
                webclient.Encoding = Encoding.UTF8;
                // A text/html content type is sent even though the body is usually JSON; callers
                // depend on whatever the server accepts for this header.
                webclient.Headers.Add("Content-Type", "text/html;charset=utf-8");
                // The null-conditional makes a null dictionary compare as false, so null and empty
                // header maps are both skipped.
                if (headInfos?.Count > 0)
                {
                    foreach (var item in headInfos)
                    {
                        // Headers.Add throws for restricted headers and for bad names; that
                        // exception is not a WebException, so it escapes to the caller.
                        webclient.Headers.Add(item.Key, item.Value);
                    }
                }
                try
                {
                    resultJson = webclient.UploadString(url, data);
                    // Only a body that arrives successfully is checked for the "005"
                    // session-expired code; error paths skip this check.
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    // A refused TCP connection is reported as ConnectFailure with an inner
                    // SocketException. Only that case is turned into a JSON reply, so callers can
                    // read retCode "009" instead of an empty string. Every other WebException
                    // leaves resultJson empty.
                    if (ex.Status == WebExceptionStatus.ConnectFailure)
                    {
                        var socketEx = ex.InnerException as SocketException;
                        if (socketEx?.SocketErrorCode == SocketError.ConnectionRefused)
                        {
                            resultJson = "{\"retCode\":\"009\",\"msg\":\"" + socketEx.Message + "\"}";
                        }
                    }
                    var msg = string.Format("url:{0}\r\ndata:{1}", url, data);
                    LogHelper.Logger.Error(msg, ex);
                }
            }
            // Runs for success and failure alike; an empty result makes the JSON parse inside
            // fail, and that path is logged as an exception line.
            LogCallServiceOut(url, resultJson);
            return resultJson;
        }

        public static string HttpPostDownLoadString(string url, string data)
        {
            // Passes 0 explicitly so the int overload is chosen rather than the overload that
            // takes a header dictionary.
            return HttpPostDownLoadString(url, data, 0);
        }
        /// <summary>
        /// Same flow as the header-dictionary overload, but session headers come from
        /// WebClientHelp.HeaderLoadSession instead of caller-supplied ones.
        /// </summary>
        public static string HttpPostDownLoadString(string url, string data, int timeout = 0)
        {
            string resultJson = "";
            LogCallServiceIn(url, data);
            using (MyWebClient webclient = new MyWebClient())
            {
                webclient.Timeout = 1000 * 100 + timeout;
                webclient.ReadWriteTimeout = 1000 * 300 + timeout;
                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add("Content-Type", "text/html;charset=utf-8");
                WebClientHelp.HeaderLoadSession(webclient);
                try
                {
                    resultJson = webclient.UploadString(url, data);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    if (ex.Status == WebExceptionStatus.ConnectFailure)
                    {
                        var socketEx = ex.InnerException as SocketException;
                        if (socketEx?.SocketErrorCode == SocketError.ConnectionRefused)
                        {
                            resultJson = "{\"retCode\":\"009\",\"msg\":\"" + socketEx.Message + "\"}";
                        }
                    }
                    var msg = string.Format("url:{0}\r\ndata:{1}", url, data);
                    LogHelper.Logger.Error(msg, ex);
                }
            }
            LogCallServiceOut(url, resultJson);
            return resultJson;
        }

        /// <summary>
        /// Differs from HttpPostDownLoadString only in sending application/json and using a plain
        /// WebClient with default timeouts.
        /// </summary>
        public static string HttpPostMessageString(string url, string data)
        {
            string resultJson = "";
            LogCallServiceIn(url, data);
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add("Content-Type", "application/json;charset=utf-8");
                WebClientHelp.HeaderLoadSession(webclient);
                try
                {
                    resultJson = webclient.UploadString(url, data);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    if (ex.Status == WebExceptionStatus.ConnectFailure)
                    {
                        var socketEx = ex.InnerException as SocketException;
                        if (socketEx?.SocketErrorCode == SocketError.ConnectionRefused)
                        {
                            resultJson = "{\"retCode\":\"009\",\"msg\":\"" + socketEx.Message + "\"}";
                        }
                    }
                    var msg = string.Format("url:{0}\r\ndata:{1}", url, data);
                    LogHelper.Logger.Error(msg, ex);
                }
            }
            LogCallServiceOut(url, resultJson);
            return resultJson;
        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回string字符串，通过UploadString方法调用，服务不需要鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string HttpPostMapString(string url, string data)
        {
            string resultJson = "";
            LogCallServiceIn(url, data);
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                WebClientHelp.HeaderLoadSession(webclient);
                try
                {
                    resultJson = webclient.UploadString(url, data);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}\r\ndata:{1}", url, data);
                    LogHelper.Logger.Error(msg, ex);
                }
            }
            LogCallServiceOut(url, resultJson);
            return resultJson;
        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回JSON字符串，通过UploadString方法调用，服务不需要鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string HttpPostDownLoadJson(string url, string data)
        {
            string resultJson = "";
            LogCallServiceIn(url, data);
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add("Content-Type", "application/json");
                WebClientHelp.HeaderLoadSession(webclient);
                try
                {
                    resultJson = webclient.UploadString(url, data);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}\r\ndata:{1}", url, data);
                    LogHelper.Logger.Error(msg, ex);
                }
            }
            LogCallServiceOut(url, resultJson);
            return resultJson;
        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回JSON字符串，通过UploadString方法调用，服务需要authorization鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string HttpPostDownLoadString(string url, string data, string client_id, string client_secret)
        {
            string resultJson = "";
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add("Content-Type", "application/x-www-form-urlencoded; charset=utf-8");
                // Basic auth joins id and secret with a colon and Base64-encodes the UTF-8 bytes.
                // For example, id "a" and secret "b" give "a:b" and the header "Basic YTpi".
                string xx = client_id + ":" + client_secret;
                string credential = Convert.ToBase64String(Encoding.UTF8.GetBytes(xx));
                webclient.Headers.Add("Authorization", "Basic " + credential);
                try
                {
                    resultJson = webclient.UploadString(url, data);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}\r\ndata:{1}", url, data);
                    LogHelper.Logger.Error(msg, ex);
                }
            }
            return resultJson;
        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回JSON字符串，通过UploadString方法调用，服务没有鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public static string PostJson(string url, string jsonData)
        {
            LogCallServiceIn(url, jsonData);
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add("Content-Type", "application/json;charset=UTF-8");
                WebClientHelp.HeaderLoadSession(webclient);
                string resultJson = "";
                try
                {
                    resultJson = webclient.UploadString(url, jsonData);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}\r\njsonData:{1}", url, jsonData);
                    LogHelper.Logger.Error(msg, ex);
                }
                LogCallServiceOut(url, resultJson);
                return resultJson;

            }
        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回JSON字符串，通过UploadString方法调用，服务没有鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="jsonData"></param>
        /// <param name="keyValueHeaders"></param>
        /// <returns></returns>
        public static string PostJson(string url, string jsonData, Dictionary<string, string> keyValueHeaders = null)
        {
            LogCallServiceIn(url, jsonData);
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add("Content-Type", "application/json;charset=UTF-8");
                WebClientHelp.HeaderLoadSession(webclient);

                if (keyValueHeaders != null)
                {
                    foreach (var key in keyValueHeaders.Keys)
                    {
                        webclient.Headers.Add(key, keyValueHeaders[key]);
                    }
                }

                string resultJson = "";
                try
                {
                    resultJson = webclient.UploadString(url, jsonData);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}\r\njsonData:{1}", url, jsonData);
                    LogHelper.Logger.Error(msg, ex);
                }
                return resultJson;

            }
        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回JSON字符串，通过UploadString方法调用，服务需要authorization鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public static string PostJson(string url, string jsonData, string tokenType, string token)
        {
            LogHelper.Logger.Info(string.Format("PostJson调用开始，输入参数：url-{0}", url));
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add(HttpRequestHeader.ContentType, "application/json;charset=UTF-8");
                webclient.Headers.Add(HttpRequestHeader.Authorization, tokenType + " " + token);
                WebClientHelp.HeaderLoadSession(webclient);
                string resultJson = "";
                try
                {
                    resultJson = webclient.UploadString(url, jsonData);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}\r\njsonData:{1}", url, jsonData);
                    LogHelper.Logger.Error(msg, ex);
                }

                return resultJson;
            }

        }

        /// <summary>
        /// Post方式调用RESTFULL服务,返回JSON字符串，通过UploadString方法调用，服务没有鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="formData"></param>
        /// <returns></returns>
        public static string PostForm(string url, string formData)
        {
            LogHelper.Logger.Info(string.Format("PostForm调用开始，输入参数：url-{0}", url));
            using (WebClient webclient = new WebClient())
            {
                webclient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                string resultStr = "";
                try
                {
                    resultStr = webclient.UploadString(url, formData);
                    SessionTimeOut(resultStr);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}\r\nformData:{1}", url, formData);
                    LogHelper.Logger.Error(msg, ex);
                }

                return resultStr;
            }
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <param name="tokenType"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string PostData(string url, byte[] data, string tokenType, string token)
        {
            LogHelper.Logger.Info("PostData调用开始，输入参数：" + url);
            using (WebClient webclient = new WebClient())
            {
                webclient.Headers.Add(HttpRequestHeader.ContentType, "multipart/form-data; boundary=---------------------------7e1151f30616");
                webclient.Headers.Add(HttpRequestHeader.Authorization, tokenType + " " + token);

                byte[] resultStr = null;
                try
                {
                    resultStr = webclient.UploadData(url, data);
                }
                catch (WebException ex)
                {
                    // On failure the whole payload is logged as hex pairs, so a large upload
                    // produces a log entry of about three characters per byte.
                    var msg = string.Format("url:{0}\r\ndata:{1}", url, BitConverter.ToString(data));
                    LogHelper.Logger.Error(msg, ex);
                }
                if (resultStr == null)
                {
                    return string.Empty;
                }
                // The reply is decoded with Encoding.Default, the system code page, not UTF-8 as
                // in the other helpers. SessionTimeOut runs only when a reply arrived.
                string resultJson = Encoding.Default.GetString(resultStr);
                SessionTimeOut(resultJson);
                return resultJson;
            }
        }

        /// <summary>
        /// 上传本地文件到远程文件。
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileName">本地局部文件路径</param>
        /// <returns></returns>
        public static string UploadFile(string url, string fileName)
        {
            LogHelper.Logger.Info("PostFile调用开始，输入参数：" + url);
            using (WebClient webclient = new WebClient())
            {
                webclient.Encoding = Encoding.UTF8;
                byte[] resultStr = null;
                try
                {
                    resultStr = webclient.UploadFile(url, fileName);
                }
                catch (WebException ex)
                {
                    var msg = string.Format("url:{0}\r\nfileName:{1}", url, fileName);
                    LogHelper.Logger.Error(msg, ex);
                }

                // Null reply bytes mean the upload failed with a logged WebException, and they
                // become an empty string.
                return resultStr == null ? string.Empty : Encoding.UTF8.GetString(resultStr);
            }
        }

        /// <summary>
        /// 上传本地文件到远程文件。
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileName">本地局部文件路径</param>
        /// <returns></returns>
        public static string UploadFileAsync(string url, string fileName)
        {
            // Stays null when the upload errors or is cancelled, so callers get null here where
            // UploadFile would give an empty string.
            string result = null;
            LogHelper.Logger.Info("PostFile调用开始，输入参数：" + url);
            using (WebClient webclient = new WebClient())
            using (var completedEvent = new System.Threading.ManualResetEventSlim(false))
            {
                webclient.Encoding = Encoding.UTF8;

                // The handler calls Set on every outcome, success, error or cancellation; that is
                // what lets the Wait below return in each case.
                webclient.UploadFileCompleted += (sender, e) =>
                {
                    if (e.Error == null && !e.Cancelled && e.Result != null)
                    {
                        result = Encoding.UTF8.GetString(e.Result);
                    }
                    completedEvent.Set();
                };

                // This blocks the calling thread until the completion handler signals. The upload
                // is started without a synchronization context, so completion runs on a pool thread.
                var callerContext = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                try
                {
                    webclient.UploadFileAsync(new Uri(url), fileName);
                }
                finally
                {
                    System.Threading.SynchronizationContext.SetSynchronizationContext(callerContext);
                }
                // Wait has no timeout, so the call returns only after the completion handler has
                // run. Disposal of the client and event happens only after that.
                completedEvent.Wait();//等待上传完成
            }

            return result;
        }

        /// <summary>
        /// Get方式调用RESTFULL服务,返回JSON字符串，通过DonwloadString方法调用，服务需要authorization鉴权
        /// </summary>
        /// <param name="url"></param>
        /// <param name="tokenType"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string HttpGetDownLoadString(string url, string tokenType, string token)
        {
            LogHelper.Logger.Info(string.Format("HttpGetDownLoadString调用开始，输入参数：url-{0}", url));
            using (WebClient webclient = new WebClient())
            {

                webclient.Encoding = Encoding.UTF8;
                webclient.Headers.Add("Content-Type", "application/json;charset=UTF-8");
                webclient.Headers.Add("Authorization", tokenType + " " + token);
                string resultJson = "";
                try
                {
                    resultJson = webclient.DownloadString(url);
                    SessionTimeOut(resultJson);
                }
                catch (WebException ex)
                {
                    // The token itself is left out of the error log; only the URL and the token
                    // type are written.
                    var msg = string.Format("url:{0}\r\ntokenType:{1}", url, tokenType);
                    LogHelper.Logger.Error(msg, ex);
                }
                return resultJson;
            }
        }

        /// <summary>
        /// Writes the request line before sending, including the full payload, so any sensitive
        /// fields in data reach the info log.
        /// </summary>
        private static void LogCallServiceIn(string url, string data)
        {
            LogHelper.Logger.InfoFormat("开始调用AAA接口->{0}\r\n参数：{1}", url, data);
        }
        private static void LogCallServiceOut(string url, string data)
        {
            try
            {
                // JObject.Parse throws for empty text, for non-JSON, and for a top-level JSON
                // array. All of these fall to the catch branch, which logs the raw data with the
                // exception message.
                var jo = JObject.Parse(data);
                // The cast yields null when the body has no retCode member; a value that cannot
                // convert to an integer throws and is handled by the catch.
                var retCode = (int?)jo.SelectToken("retCode");
                if (retCode == null)
                {
                    // Responses from the two customer-group URLs are replaced by a fixed
                    // placeholder before logging, so their payloads never reach the log on either
                    // branch.
                    if (url == PririBexRequestUrl.GetCustomerGroupByIdUri || url == PririBexRequestUrl.GetAllCustomerGroupMsgUri)
                    {
                        data = "主题接口返回数据已屏蔽";
                    }
                    LogHelper.Logger.InfoFormat("结束调用AAA接口->{0}\r\n retCode:null,参数：{1}", url, data);
                }
                else
                {
                    // The non-zero and zero branches log the same fields, retCode and msg, and
                    // differ only in punctuation.
                    if (retCode != 0)
                    {
                        var msgToken = jo.SelectToken("msg");
                        LogHelper.Logger.InfoFormat("结束调用AAA接口->{0}\r\n retCode:{1},Msg：{2}", url, retCode, msgToken);
                    }
                    else
                    {
                        var msgToken = jo.SelectToken("msg");
                        LogHelper.Logger.InfoFormat("结束调用AAA接口->{0}\r\n retCode:{1} Msg：{2}", url, retCode, msgToken);
                    }
                }

            }
            catch (Exception exx)
            {

                if (url == PririBexRequestUrl.GetCustomerGroupByIdUri || url == PririBexRequestUrl.GetAllCustomerGroupMsgUri)
                {
                    data = "主题接口返回数据已屏蔽";
                }
                LogHelper.Logger.InfoFormat("结束调用AAA接口->{0}\r\n参数：{1}\r\n Exception:{2}", url, data, exx.Message);
            }
        }

        public static string SaveImageFromWeb(string imgUrl, string path, string fileName)
        {
            if (path.Equals(""))
            {
                throw new Exception("未指定保存文件的路径");
            }
            //从URL里提取出文件名
            string imgName = imgUrl.ToString().Substring(imgUrl.ToString().LastIndexOf("/") + 1);

            //指定需要保存让的图片类型
            string[] imgType = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
            // Any URL extension outside the list is replaced by this default when the file name is
            // built.
            string defaultType = ".jpg";
            //从URL里提取文件的类型，是jpg还是JPG，是bmp还是其他
            string imgExt = imgUrl.ToString().Substring(imgUrl.ToString().LastIndexOf("."));
            // A match breaks out early and keeps the URL's original casing. For example, ".PNG"
            // matches ".png" and stays ".PNG". For ".webp" nothing matches, and on the last entry
            // ".bmp" the extension becomes ".jpg". ".bmp" itself is tested for a match before the
            // reset, so it is kept.
            foreach (string i in imgType)
            {
                if (imgExt.ToLower().Equals(i))
                {
                    break;
                }
                if (i.Equals(".bmp"))
                {
                    imgExt = defaultType;
                }

            }
            //通过WebRequest、WebResponse建立连接获得Response的数据流和文件流
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(imgUrl);
            //头部使用的用户代理
            req.UserAgent = "Mozilla/6.0 (MSIE 6.0; Windows NT 5.1; Natas.Robot)";
            //设定超时
            req.Timeout = 3000;
            //获得Response
            WebResponse res = req.GetResponse();
            // The content-type test happens after the response is received. On the non-image path
            // the response and its stream are left open when the method returns.
            System.IO.Stream resStm = res.GetResponseStream();
            // ContentType is lower-cased first, so values such as "Image/PNG" are accepted.
            if (res.ContentType.ToLower().StartsWith("image/"))
            {
                byte[] arrBytes = new byte[1024];
                // ContentLength is -1 when the server sends no length, and the negative check then
                // keeps reading until the stream ends.
                int outbytes = (int)res.ContentLength;
                int i = 0;
                // With no explicit name, the last URL segment is used as is; the extension from
                // imgExt is still appended after it.
                if (fileName == "")
                {
                    fileName = imgName;
                }
                FileStream fs = new FileStream(path + fileName + imgExt, FileMode.Create);
                //把Response的数据流写入到arrBytes
                while (outbytes < 0 || i < outbytes)
                {
                    // Reads up to 1 KB at a time. For example, a 2500-byte body arrives as reads
                    // of 1024, 1024 and 452; i reaches 2500 and the loop stops. A zero read ends
                    // the loop early if the body is shorter than announced.
                    int j = resStm.Read(arrBytes, 0, 1024);
                    if (j <= 0)
                    {
                        break;
                    }
                    //把数据用文件流写入文件中
                    fs.Write(arrBytes, 0, j);
                    i = i + j;
                }

                //阅后即焚，释放资源
                fs.Close();
                resStm.Close();
                res.Close();
                //弹出成功
                return fileName + imgExt;
            }
            //弹出失败
            return "";
        }



        /// <summary>
        /// 根据远程URL保存图片到本地
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <returns></returns>
        public static string SaveRemoteImage(string fileUrl)
        {
            if (string.IsNullOrWhiteSpace(fileUrl))
            {
                return string.Empty;
            }
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"FaceImages\Dynamic");
            path = Path.Combine(path, DateTime.Now.ToString("yyyyMMdd"));
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            var fileNameGuid = Guid.NewGuid().ToString("N");
            string fileName = Path.Combine(path, fileNameGuid + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg");
            // Any download failure, including a bad URL or HTTP error, is swallowed and reported
            // only as an empty string, with nothing logged.
            try
            {
                WebClient wc = new WebClient();
                wc.DownloadFile(fileUrl, fileName);
                return fileName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 根据远程URL保存视频到本地
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <returns></returns>
        public static string SaveRemoteVideo(string fileUrl)
        {
            if (string.IsNullOrWhiteSpace(fileUrl))
            {
                return string.Empty;
            }
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"FaceImages\Dynamic");
            path = Path.Combine(path, DateTime.Now.ToString("yyyyMMdd"));
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            var fileNameGuid = Guid.NewGuid().ToString("N");
            string fileName = Path.Combine(path, fileNameGuid + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".mp4");
            try
            {
                WebClient wc = new WebClient();
                wc.DownloadFile(fileUrl, fileName);
                return fileName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// HttpWebRequest方式，该方式支持HTTPS
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="jsonParas"></param>
        /// <returns></returns>
        public static System.IO.Stream HttpPost(string Url, string jsonParas)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            WebClientHelp.HeaderLoadSession(request);
            request.Method = "POST";
            request.ContentType = "application/json;charset=UTF-8";
            string paraUrlCoded = jsonParas;

            byte[] payload;
            payload = System.Text.Encoding.UTF8.GetBytes(paraUrlCoded);
            // ContentLength is the UTF-8 byte count, not the character count; for example, two
            // Chinese characters count as 6 bytes.
            request.ContentLength = payload.Length;
            Stream writer = null;
            try
            {
                writer = request.GetRequestStream();
                writer.Write(payload, 0, payload.Length);
                writer.Close();
                System.Net.HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException wex)
                {
                    // A WebException from a protocol error carries the server's response; only
                    // when there is none, as with DNS or connection failures, is the exception
                    // rethrown to the outer catch.
                    response = wex.Response as HttpWebResponse;
                    var msg = string.Format("url:{0}\r\njsonParas:{1}", Url, jsonParas);
                    LogHelper.Logger.Error(msg, wex);
                    if (response == null)
                    {
                        throw;
                    }
                }
                return response.GetResponseStream();
            }
            catch (WebException ex)
            {
                string msg = string.Format("url:{0}\r\njsonParas:{1}", Url, jsonParas);
                System.Console.Write(msg + ex.Message);
                LogHelper.Logger.Error(msg, ex);
                return writer;
            }
        }

        /// <summary>
        /// ping 方法
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static bool Ping(string ip, int timeout)
        {
            try
            {
                System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                return ping.Send(ip, timeout).Status == System.Net.NetworkInformation.IPStatus.Success;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("Ping地址（" + ip + "）失败", ex);
                return false;
            }
        }

        /// <summary>
        /// 上传post请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="value"></param>
        public static string PostFormJson(string url, string value, System.Net.CookieContainer cookieContainer = null, string refererUrl = null, Encoding encoding = null, int timeOut = 20000)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // Session headers are added first; the fixed Accept, KeepAlive and UserAgent values
            // set next override any of the same standard headers.
            WebClientHelp.HeaderLoadSession(request);
            //初始化ie
            request.Method = "POST";
            request.Timeout = timeOut;
            request.Accept = "*/*";
            request.KeepAlive = true;
            request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.57 Safari/537.36";

            if (!string.IsNullOrEmpty(refererUrl))
            {
                request.Referer = refererUrl;
            }

            // Sharing a CookieContainer lets cookies set by one response be sent on later requests
            // that use the same container.
            if (cookieContainer != null)
            {
                request.CookieContainer = cookieContainer;
            }

            request.ContentType = "application/x-www-form-urlencoded";



            // The body is staged in a MemoryStream and copied to the request in 1 KB chunks.
            // ContentLength must be set from ms.Length before GetRequestStream is opened, or the
            // request cannot declare its length.
            MemoryStream ms = new MemoryStream();
            byte[] bytes;
            string responseFormData = value;
            bytes = System.Text.Encoding.UTF8.GetBytes(responseFormData);
            ms.Write(bytes, 0, bytes.Length);

            request.ContentLength = ms.Length;

            if (ms != null)
            {
                ms.Position = 0;
                //直接写入流
                Stream requestStream = request.GetRequestStream();

                byte[] buffer = new byte[1024];
                int bytesRead = 0;
                while ((bytesRead = ms.Read(buffer, 0, buffer.Length)) != 0)
                {
                    requestStream.Write(buffer, 0, bytesRead);
                }

                ms.Close();
            }


            //发送请求并获取相应回应数据
            var response = (HttpWebResponse)request.GetResponse();
            //直到request.GetResponse()程序才开始向目标网页发送Post请求
            if (cookieContainer != null)
            {

                // Replaces the response's cookie list with every cookie the container holds for
                // the final response URI, including ones set by earlier requests.
                response.Cookies = cookieContainer.GetCookies(response.ResponseUri);
            }

            using (Stream stream = response.GetResponseStream())
            {
                using (StreamReader sr = new StreamReader(stream, encoding ?? Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }

        }

        /// <summary>
        /// Called on each response body the helpers receive. A body whose retCode is "005" causes a
        /// balloon notification carrying the server's msg to be sent through the DevExpress
        /// messenger. Bodies that do not deserialize into the base model leave resModel null and
        /// send nothing.
        /// </summary>
        public static void SessionTimeOut(string json)
        {
            var resModel = JsonHelper.DeserializeJsonToObject<JsonModel.PririBexJsonBaseModel>(json, true);
            if (resModel?.RetCode == "005")//会话过期
            {
                DevExpress.Mvvm.Messenger.Default.Send(new Tuple<string, object>("ShowFancyBalloon", resModel.Msg), IModule.MessengerTokenEnum.BalloonMessageToken);
            }
        }

        #region 内嵌类

        /// <summary>
        /// 自定义http请求控制类
        /// </summary>
        private class MyWebClient : WebClient
        {
            /// <summary>
            /// 设置超时时间
            /// </summary>
            public int Timeout { get; set; }

            /// <summary>
            /// 设置读取数据时的超时时间
            /// </summary>
            public int ReadWriteTimeout { get; set; }

            /// <summary>
            /// Each timeout is raised only when the configured value is larger than the request's
            /// own. So 0, or anything at or below the request defaults, leaves the request
            /// unchanged, and these properties can never shorten a timeout. ReadWriteTimeout
            /// applies only when the request is an HttpWebRequest.
            /// </summary>
            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                if (this.Timeout > request.Timeout)
                {
                    request.Timeout = this.Timeout;
                }
                HttpWebRequest webrequest = request as HttpWebRequest;
                if (webrequest != null && this.ReadWriteTimeout > webrequest.ReadWriteTimeout)
                {
                    webrequest.ReadWriteTimeout = this.ReadWriteTimeout;
                }
                return request;
            }
        }

        #endregion
    }

}
