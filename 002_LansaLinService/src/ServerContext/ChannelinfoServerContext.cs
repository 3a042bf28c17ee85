/*
 * Static helpers that post requests to remote services and turn the replies into camera data. Most
 * methods serialize an anonymous object, post it, deserialize into a PririBexJsonBaseModel or
 * PririBexJsonDataBaseModel, and check RetCode against "000"; camera records are mapped through
 * ChannelinfoService.ConvertCameraInfo. The nearest-camera search calls a map service that returns
 * XML, collects camera ids from it, then feeds them to GetChannelinfoByIds. The Async variants
 * wrap the blocking calls in Task.Run. Failure handling differs by method: some throw, some return
 * null or false, and the parent-id lookup returns an empty list.
 */
using System;
using System.Threading.Tasks;
using LansaLin.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.Custom;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using LansaLin.Models.Entities;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LansaLin.Utilities.Configuration;
using System.Xml.XPath;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// 镜头请求类
    /// </summary>
    public class ChannelinfoServerContext
    {
        /// <summary>
        /// 根据 用户Id，镜头Id查询镜头信息
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="id">镜头Id</param>
        /// <returns>镜头信息</returns>
        public static Channelinfo GetChannelinfoById(string userid, string id)
        {
            // An empty-but-non-null sequence also gives null, as do the no-permission and
            // null-result cases.
            var channelinfos = GetChannelinfoByIds(userid, id);
            // FirstOrDefault stops after the first element of the deferred projection, so only one
            // camera is converted.
            return channelinfos == null ? null : channelinfos.FirstOrDefault();
        }

        /// <summary>
        /// 异步方法, 根据 用户Id，镜头Id查询镜头信息
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="id">镜头Id</param>
        /// <returns>镜头信息</returns>
        public static Task<Channelinfo> GetChannelinfoByIdAsync(string userid, string id)
        {
            // Runs the blocking HTTP lookup on a thread-pool thread; exceptions from
            // GetChannelinfoById surface when the task is awaited.
            return Task.Run(() =>
            {
                return GetChannelinfoById(userid,id);
            });
        }


        /// <summary>
        /// 根据 用户Id，镜头Id查询镜头信息
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="id">镜头Id</param>
        /// <returns>镜头信息</returns>
        public static IEnumerable<Channelinfo> GetChannelinfoByIds(string userid, string id)
        {
            var requestJson = new { userid, id }.SerializeObject();
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelinfoRequestUri, requestJson);
            // An empty reply throws here, unlike GetChannelinfoByCode, which returns null in the
            // same case.
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            var response = responseJson.DeserializeJsonToObject<PririBexJsonBaseModel<XHCameraInfo[]>>(IsNewtonsoft: true);
            if (response == null)
            {
                throw new Exception("获取参数失败: 3A服务请求失败.");
            }
            // The no-permission reply is recognised only by RetCode "002" together with this exact
            // message text. A "002" reply with any other wording falls through to the throw below.
            if (response.RetCode == "002" && response.Msg == "查询镜头信息失败,用户没有该镜头权限")
            {
                return null;
            }
            // Any code other than "000" that was not caught above throws, using the service
            // message or a fallback text.
            if (response.RetCode != "000")
            {
                throw new Exception("获取镜头信息失败(" + (string.IsNullOrEmpty(response.Msg) ? "未知错误" : response.Msg) + ")");
            }
            var cameras = response.Result;
            if (cameras == null)
            {
                return null;
            }
            // The projection is deferred. ConvertCameraInfo runs only when the caller enumerates,
            // and again on each enumeration, so a caller that reads the result more than once
            // should call ToList first.
            return cameras.Select(camera => ChannelinfoService.ConvertCameraInfo(camera));
        }

        /// <summary>
        /// 镜头账户
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static ChannelAccountInfo[] GetChannelAccountInfos(string[] ids)
        {
            // The ids are sent as one comma-separated string; for example, ["a","b"] becomes
            // "a,b". A null array makes string.Join throw ArgumentNullException.
            var requestJson = new { Ids = string.Join(",", ids) }.SerializeObject();
            // This call uses PostJson, unlike the camera lookups, which use
            // HttpPostDownLoadString.
            var responseJson = HttpWebServerContext.PostJson(PririBexRequestUrl.GetChannelAccountInfoRequestUri, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            // Here the payload is read from Data of a PririBexJsonDataBaseModel, not from Result.
            var response = responseJson.DeserializeJsonToObject<PririBexJsonDataBaseModel<ChannelAccountInfo[]>>(IsNewtonsoft: true);
            if (response == null)
            {
                throw new Exception("获取参数失败: 3A服务请求失败.");
            }
            if (response.RetCode != "000")
            {
                throw new Exception("查询镜头用户密码是否填写失败(" + (string.IsNullOrEmpty(response.Msg) ? "未知错误" : response.Msg) + ")");
            }
            else
            {
                return response.Data;
            }
        }

        /// <summary>
        /// 镜头账户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Task<bool?> GetChannelAccountInfosAsync(string id)
        {
            return Task.Run(()=> 
            {
                // Asks about a single id and returns CameraStatus of the first entry. A null Data
                // array, an empty array or a null entry all give null through the ?. chain.
                return GetChannelAccountInfos(new[] { id })?.FirstOrDefault()?.CameraStatus;
            });
        }


        /// <summary>
        /// 镜头Onvif信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Task<CameraOnvifInfo> GetCameraOnvifInfoAsync(string id)
        {
            return Task.Run(() =>
            {
                // This posts to the same URL as GetChannelAccountInfos, but with a single Id and
                // type 1, and the reply is read as one CameraOnvifInfo instead of an array.
                var requestJson = new { Id = id, type = 1 }.SerializeObject();
                var responseJson = HttpWebServerContext.PostJson(PririBexRequestUrl.GetChannelAccountInfoRequestUri, requestJson);
                if (string.IsNullOrEmpty(responseJson))
                {
                    throw new Exception("日志记录:服务请求返回为空");
                }
                var response = responseJson.DeserializeJsonToObject<PririBexJsonDataBaseModel<CameraOnvifInfo>>(IsNewtonsoft: true);
                if (response == null)
                {
                    throw new Exception("查询镜头镜头Onvif信息: 3A服务请求失败.");
                }
                if (response.RetCode != "000")
                {
                    throw new Exception("查询镜头镜头Onvif信息失败(" + (string.IsNullOrEmpty(response.Msg) ? "未知错误" : response.Msg) + ")");
                }
                else
                {
                    return response.Data;
                }
            });
        }

        /// <summary>
        /// 更新镜头设备类型
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="devTypeid"></param>
        /// <returns></returns>
        public static bool UpdateCameraDevType(string cameraId,string devTypeid)
        {
            var requestJson = new { CameraId = cameraId, DevTypeId = devTypeid }.SerializeObject();
            var responseJson = HttpWebServerContext.PostJson(PririBexRequestUrl.UpdateCameraDevTypeRequestUri, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            // The non-generic base model is enough, since only RetCode is read.
            var response = responseJson.DeserializeJsonToObject<PririBexJsonBaseModel>(IsNewtonsoft: true);
            if (response == null)
            {
                throw new Exception("获取参数失败: 3A服务请求失败.");
            }
            // A non-"000" code returns false, while an empty or unparsable reply throws, so
            // callers must handle both outcomes.
            if (response.RetCode != "000")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 添加关联镜头
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="twinsId"></param>
        /// <returns></returns>
        public static bool AddCameraTwins(string cameraId, string twinsId)
        {
            // This follows the same request and result pattern as UpdateCameraDevType, sent to the
            // AddCameraTwinsRequestUri endpoint.
            var requestJson = new { CameraId = cameraId, TwinsId = twinsId }.SerializeObject();
            var responseJson = HttpWebServerContext.PostJson(PririBexRequestUrl.AddCameraTwinsRequestUri, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            var response = responseJson.DeserializeJsonToObject<PririBexJsonBaseModel>(IsNewtonsoft: true);
            if (response == null)
            {
                throw new Exception("获取参数失败: 3A服务请求失败.");
            }
            if (response.RetCode != "000")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据 用户Id，镜头Id查询镜头信息
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="id">镜头Id</param>
        /// <returns>镜头信息</returns>
        public static IEnumerable<Channelinfo> GetgetChannelinfoByDBOrIds(string userid, string id)
        {
            var requestJson = new { userid, id }.SerializeObject();
            // Handling matches GetChannelinfoByIds, including the deferred projection; only the
            // endpoint differs.
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelinfoByDBRequestUri, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            var response = responseJson.DeserializeJsonToObject<PririBexJsonBaseModel<XHCameraInfo[]>>(IsNewtonsoft: true);
            if (response == null)
            {
                throw new Exception("获取参数失败: 3A服务请求失败.");
            }
            if (response.RetCode == "002" && response.Msg == "查询镜头信息失败,用户没有该镜头权限")
            {
                return null;
            }
            if (response.RetCode != "000")
            {
                throw new Exception("获取镜头信息失败(" + (string.IsNullOrEmpty(response.Msg) ? "未知错误" : response.Msg) + ")");
            }
            var cameras = response.Result;
            if (cameras == null)
            {
                return null;
            }
            return cameras.Select(camera => ChannelinfoService.ConvertCameraInfo(camera));
        }

        /// <summary>
        /// 根据 用户Id，镜头Id查询镜头信息
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="id">镜头Id</param>
        /// <returns>镜头信息</returns>
        public static IEnumerable<Channelinfo> GetChannelinfoByCode(string userid, string id)
        {
            var requestJson = new { userid, id }.SerializeObject();
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelinfoByCodeRequestUri, requestJson);
            // Unlike the other list lookups, this one turns an empty reply, the no-permission code
            // and any code other than "000" into null instead of throwing.
            if (string.IsNullOrEmpty(responseJson))
            {
                return null;
            }
            PririBexJsonBaseModel<XHCameraInfo[]> response =
                responseJson.DeserializeJsonToObject<PririBexJsonBaseModel<XHCameraInfo[]>>(IsNewtonsoft: true);
            if (response.RetCode == "002" && response.Msg == "查询镜头信息失败,用户没有该镜头权限")
            {
                return null;
            }
            if (response.RetCode != "000")
            {
                return null;
            }
            XHCameraInfo[] cameras = response.Result;
            // A null Result gives null; otherwise the projection is deferred, as in
            // GetChannelinfoByIds.
            return cameras?.Select(camera => ChannelinfoService.ConvertCameraInfo(camera));
        }

        #region 按GBCode查询镜头信息
        /// <summary>
        /// 根据GBCode查询镜头信息
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="id">镜头GBCode</param>
        /// <returns>镜头信息</returns>
        public static Channelinfo GetChannelinfoByGBCode(string userid, string gbcode)
        {
            var requestJson = new { userid, gbcode }.SerializeObject();
            // No RetCode check here; an empty or unparsable reply or a null Result gives null.
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelinfoByGBCodeRequestUri, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                return null;
            }

            // Result is deserialized as a single XHCameraInfo, not an array, so exactly one
            // camera, or none, can come back.
            PririBexJsonBaseModel<XHCameraInfo> response =
                responseJson.DeserializeJsonToObject<PririBexJsonBaseModel<XHCameraInfo>>(IsNewtonsoft: true);
            XHCameraInfo cameras = response?.Result;
            // Without a sequence, ConvertCameraInfo runs immediately instead of on enumeration.
            return cameras == null ? null : ChannelinfoService.ConvertCameraInfo(cameras);
        }
        #endregion  增加了一个新用按GBCode查询镜头信息的接口

        /// <summary>
        /// 根据 用户Id，设备类型Id查询镜头信息
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="devTypeId">设备类型Id</param>
        /// <returns>镜头信息</returns>
        public static IEnumerable<Channelinfo> GetChannelinfosByDeviceType(string userid, string devTypeId)
        {
            // Status handling is the same as in GetChannelinfoByIds; only the devTypeId request
            // field and the endpoint differ.
            var requestJson = new { userid, devTypeId }.SerializeObject();
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelinfosByDeviceTypeRequestUri, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }
            var response = responseJson.DeserializeJsonToObject<PririBexJsonBaseModel<XHCameraInfo[]>>(IsNewtonsoft: true);
            if (response == null)
            {
                throw new Exception("获取参数失败: 3A服务请求失败.");
            }
            if (response.RetCode == "002" && response.Msg == "查询镜头信息失败,用户没有该镜头权限")
            {
                return null;
            }
            if (response.RetCode != "000")
            {
                throw new Exception("获取镜头信息失败(" + (string.IsNullOrEmpty(response.Msg) ? "未知错误" : response.Msg) + ")");
            }
            var cameras = response.Result;
            if (cameras == null)
            {
                return null;
            }
            return cameras.Select(camera => ChannelinfoService.ConvertCameraInfo(camera));
        }

        /// <summary>
        /// 获取距离区域最近的N个摄像机
        /// </summary>
        /// <param name="userid">用户Id</param>
        /// <param name="layerName">区域名称</param>
        /// <param name="layerDetail">区域详情</param>
        /// <param name="distance">距离区域的距离(米)</param>
        /// <returns>镜头信息</returns>
        public static List<Channelinfo> GetNearestCameraByLayer(string userid, string layerName, string layerDetail, int distance)
        {
            // The map service gets a form-style query string rather than JSON and answers with
            // XML.
            string url = PririBexRequestUrl.GetNearestCameraByLayer;
            // The values are inserted as given; for example, layerName "A", layerDetail "B" and
            // distance 50 produce "layerName=A&layerDetail=B&distance=50".
            string result = AsyncGetServerString($"layerName={layerName}&layerDetail={layerDetail}&distance={distance}", url);
            if (string.IsNullOrEmpty(result))
            {
                throw new Exception("map服务：请求失败.");
            }
            // XDocument.Parse throws an XmlException if the reply is not well-formed XML.
            var doc = XDocument.Parse(result);
            if (doc.Root != null)
            {
                // Element names are qualified with the root's namespace, so the lookups match
                // whether or not the reply declares a default namespace.
                var ns = doc.Root.Name.Namespace;
                var elements = doc.Descendants(ns + "CameraGroup");
                var poiName = ns + "PoiName";
                var cameraId = ns + "CameraID";
                var lon = ns + "lon";
                var lat = ns + "lat";
                var distanceName = ns + "distance";
                // Each CameraGroup becomes an anonymous record, and a missing child element leaves
                // that field null.
                var channelinfos = elements.Select(element => new
                {
                    poiName = element.Element(poiName)?.Value,
                    cameraId=element.Element(cameraId)?.Value,
                    lon = element.Element(lon)?.Value,
                    lat =element.Element(lat)?.Value,
                    distance=element.Element(distanceName)?.Value
                }).ToList();

                // No CameraGroup elements gives an exception rather than an empty list.
                if (!channelinfos.Any())
                {
                    throw new Exception("结果为空");
                }
                // Ids are joined in document order. For example, groups with ids 11, none and 12
                // give "11,,12", because string.Join writes a null as an empty entry.
                var cameraIds = string.Join(",", channelinfos.Select(i => i.cameraId));
                // Null when the camera lookup gives null, such as on the no-permission reply.
                return GetChannelinfoByIds(userid, cameraIds)?.ToList();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 异步请求服务并等待返回字符串
        /// </summary>
        /// <param name="requestJson">请求参数</param>
        /// <param name="uri">uri</param>
        /// <returns></returns>
        public static string AsyncGetServerString(string requestJson, string uri)
        {
            try
            {
                string str = string.Empty;
                // Binding HttpPostMapString to a delegate lets BeginInvoke run it on a thread-pool
                // thread. Delegate BeginInvoke and EndInvoke work on .NET Framework only.
                Func<string, string, string> pririBexPostString = HttpWebServerContext.HttpPostMapString;
                IAsyncResult result = pririBexPostString.BeginInvoke(uri, requestJson, null, null);
                // WaitOne(-1, true) blocks with no timeout until the call finishes, so the method
                // returns synchronously. EndInvoke then yields the string or rethrows any
                // exception from HttpPostMapString.
                if (result.AsyncWaitHandle.WaitOne(-1, true))
                {
                    str = pririBexPostString.EndInvoke(result);
                }
                // An empty or null result is turned into an exception, so callers never receive an
                // empty string.
                if (string.IsNullOrEmpty(str))
                {
                    throw new Exception("3A服务：请求失败.");
                }
                return str;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取镜头父级id集合
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static List<string> GetChannelParentinfoByCodeOrId(string userid, string id, string code)
        {
            // all goes back empty rather than null on every early exit, so callers can always
            // enumerate the result.
            List<string> all = new List<string>();
            var requestJson = new { userid, id,code }.SerializeObject();
            var responseJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetChannelParentinfoByCodeOrIdRequestUri, requestJson);
            if (string.IsNullOrEmpty(responseJson))
            {
                return all;
            }
            // JsonConvert throws on malformed JSON; only a literal JSON null reply gives null
            // here.
            var result = JsonConvert.DeserializeObject< JObject>(responseJson);
            if (result == null)
            {
                return all;
            }
            // Success is recognised only by msg equal to the exact success text plus a present
            // orgallList; any other reply gives the empty list.
            if (result["msg"] == null||!result["msg"].ToString().Equals("获取成功") || result["orgallList"] == null)
            {
                return all;
            }
            var list = result["orgallList"];
            Dictionary<string, int>  dic= new Dictionary<string, int>();
            // Each child needs an id and an integer level. A missing field throws
            // NullReferenceException, a non-integer level throws FormatException, and a repeated
            // id makes Add throw ArgumentException.
            foreach (var child in list.Children())
            {
                dic.Add(child["id"].ToString(), int.Parse(child["level"].ToString()));
            }
            // Ancestors are sorted by ascending level, and ties keep their order because OrderBy
            // is stable. For example, entries b at level 2 and a at level 1 give a, b.
            all.AddRange(dic.OrderBy(k => k.Value).Select(s => s.Key.ToString()));
            // The requested id is always appended last, even when the lookup used code, and it may
            // be null; the example above becomes a, b, id.
            all.Add(id);
            return all;
        }

        /// <summary>
        /// 异步方法, 获取镜头父级id集合
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="id">镜头Id</param>
        /// <returns>镜头父级id集合</returns>
        public static Task<List<string>> GetChannelParentinfoByCodeOrIdAsync(string userid, string id,string code)
        {
            // Runs the blocking lookup on a thread-pool thread, in the same way as
            // GetChannelinfoByIdAsync.
            return Task.Run(() =>
            {
                return GetChannelParentinfoByCodeOrId(userid, id,code);
            });
        }

    }
}
