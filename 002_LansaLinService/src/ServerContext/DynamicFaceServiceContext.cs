/*
 * Wraps calls to a remote face service for districts, areas, cameras, ID-card photos, image
 * uploads and face searches, plus two direct HTTP lookups. Most public methods get a target URL
 * from PririBexRequestUrl, serialize a request, and pass both to PostJsonToIntellifByAgentEx,
 * which nests them in an IntellIfAgentRequest posted to one agent URI. The agent's resultStr is
 * then deserialized into an IntellIf response envelope, and its Data is returned. Nearly every
 * failure along this path ends in null or an empty string; token retrieval instead throws. Shared
 * static state is the cached token with its refresh time, and the InterfaceCalled event, raised
 * before each agent call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using LansaLin.Commons;
using LansaLin.Entities.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Service.ServerJsonModel.Intellif;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// 动态人像服务(包含IFaaS)
    /// </summary>
    public static class DynamicFaceServiceContext
    {
        #region 字段属性

        /// <summary>
        /// 调用接口时触发
        /// </summary>
        public static event Action InterfaceCalled;

        /// <summary>
        /// IFaaS的Token
        /// </summary>
        private static IntellifTokenJsonModel IntellifToken;

        /// <summary>
        /// IFaaS的Token的更新时间
        /// </summary>
        private static DateTime IntellifTokenUpdatingTime;

        /// <summary>
        /// IFaaS的Token的有效性验证时长(单位为：小时)
        /// 评估报告中目前token生成规则按照三天有效期，最少查询间隔是8小时
        /// </summary>
        private const double IntellifTokenValidateTime = 12;

        #endregion

        #region 请求接口

        /// <summary>
        /// 获取最新IntellifToken
        /// </summary>
        /// <returns></returns>
        public static IntellifTokenJsonModel GetIntellifToken()
        {
            // A new token is requested when none is cached or the cached one is older than
            // IntellifTokenValidateTime (12 hours). The test is strictly greater: a token fetched
            // at 08:00 is still reused at exactly 20:00 and is replaced at 20:30, since 12.5 > 12.
            // If no token was ever fetched, IntellifTokenUpdatingTime is DateTime.MinValue, but
            // the null test already covers that case.
            if (IntellifToken == null
                || ((DateTime.Now - IntellifTokenUpdatingTime).TotalHours > IntellifTokenValidateTime))
            {
                // GetNewIntellifToken throws rather than returning null when the request or
                // parsing fails. In that case this assignment never runs, the previous cached
                // value stays in place, and the exception reaches the caller.
                IntellifToken = GetNewIntellifToken();
            }

            return IntellifToken;
        }

        /// <summary>
        /// 获取新的IntellifToken
        /// </summary>
        /// <returns>返回IFaaStoken</returns>
        private static IntellifTokenJsonModel GetNewIntellifToken()
        {
            // Credentials are read from ClientConfig on every refresh, so a changed user or
            // password takes effect at the next refresh rather than immediately.
            var username = ClientConfig.Instance.IFaaSUser;
            var password = ClientConfig.Instance.IFaaSPassword;

            // Uses the password grant with read+write scope. The client id and secret go into the
            // form body and are also handed to HttpPostDownLoadString as separate arguments.
            var token = GetIntellifToken(username, password, "password", "read+write", "<client-secret>", "<client-id>");
            if (token != null)
            {
                // The refresh time is stamped only after a token object is returned. The 12-hour
                // age check in GetIntellifToken() counts from this moment, not from when the
                // request started.
                IntellifTokenUpdatingTime = DateTime.Now;
            }

            return token;
        }

        /// <summary>
        /// 根据库ID查询图片列表
        /// </summary>
        /// <param name="url"></param>
        /// <param name="libQueryRequest"></param>
        /// <returns></returns>
        public static LibQueryResoult GetImageListByLib(string url, LibQueryRequest libQueryRequest)
        {
            // Posts straight to the given URL, without the agent wrapper and without raising
            // InterfaceCalled. Nothing here checks for an empty response; whatever
            // DeserializeJsonToObject yields is returned to the caller.
            var json = JsonHelper.SerializeObject(libQueryRequest);
            var result = JsonHelper.DeserializeJsonToObject<LibQueryResoult>(HttpWebServerContext.PostJson(url, json));
            return result;
        }

        //获取人像库图片数量
        public static string GetFaceImageCount(string url)
        {
            // This fixed string is what the method returns when the download is empty or the
            // response does not carry code "200".
            string count = "2044046";
            var str = HttpWebServerContext.HttpGetDownLoadString(url);
            // An empty or null download returns the fallback at once, before any parsing is tried.
            if (String.IsNullOrEmpty(str)) return count;
            var model = JsonHelper.DeserializeJsonToObject<FaceImageCountModel>(str);
            // The count is replaced only when parsing produced a model and Code equals the exact
            // string "200"; any other code keeps the fallback.
            if (model!=null&&model.Code == "200")
            {
                count = model.Count;
            }
            return count;
        }

        /// <summary>
        /// 获取/facePlatform/v2/report/libs接口的URL
        /// </summary>
        /// <returns></returns>
        private static string GetImageListByLibUrl()
        {
            return "http://" + ClientConfig.Instance.Server_53_Ip + ":" + ClientConfig.Instance.Server_53_Port + "/facePlatform/v2/report/libs";
        }

        #endregion

        #region 智能人脸服务请求

        /// <summary>
        /// 获取IntellifToken
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="grantType"></param>
        /// <param name="scope"></param>
        /// <param name="clientSecret"></param>
        /// <param name="clientId"></param>
        /// <returns></returns>
        private static IntellifTokenJsonModel GetIntellifToken(string username, string password, string grantType, string scope, string clientSecret, string clientId)
        {
            // The password and user name are URL-encoded in the form body. The other values are
            // joined as given.
            var body = string.Join("&", new[]
            {
                "password=" + Uri.EscapeDataString(password ?? string.Empty),
                "username=" + Uri.EscapeDataString(username ?? string.Empty),
                "grant_type=" + grantType,
                "scope=" + scope,
                "client_secret=" + clientSecret,
                "client_id=" + clientId,
            });

            // The token endpoint is called directly, not through the agent, so InterfaceCalled is
            // not raised for token requests.
            var url = PririBexRequestUrl.GetIntellifTokenUri;
            var obj = HttpWebServerContext.HttpPostDownLoadString(url, body, clientId, clientSecret);
            // Unlike the data queries, which return null on an empty reply, an empty token reply
            // is an exception. Because of this, GetNewIntellifToken never sees a null token from
            // this path.
            if (string.IsNullOrEmpty(obj))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }

            // A reply that cannot be turned into a token model also throws, so callers receive
            // either a model or an exception.
            var model = JsonHelper.DeserializeJsonToObject<IntellifTokenJsonModel>(obj);
            if (model == null)
            {
                throw new Exception("获取参数失败: IFaas服务token请求失败.");
            }

            return model;
        }

        /// <summary>
        /// 智能人脸服务-通用接口
        /// </summary>
        /// <param name="url"></param>
        /// <param name="jsonData">输入参数</param>
        /// <returns></returns>
        private static string PostJsonToIntellifByAgentEx(string url, string jsonData)
        {
            // The real target URL and its payload travel inside this request object. The HTTP post
            // itself always goes to the agent URI used in PostJsonToIntellifByAgent. Param is the
            // raw payload string: a JSON document for queries, or a bare id, card number or base64
            // image for other calls.
            var request = new IntellIfAgentRequest()
            {
                Url = url,
                Param = jsonData
            };
            var json = JsonHelper.SerializeObject(request);
            // The wrapper is serialized once more, so JSON payloads end up as an escaped string
            // inside the agent request.
            return PostJsonToIntellifByAgent(json);
        }

        /// <summary>
        /// 智能人脸服务-用于综合搜索查询，特殊处理
        /// </summary>
        /// <param name="json">输入参数</param>
        /// <returns></returns>
        private static string PostJsonToIntellifByAgent(string json)
        {
            // Raised before the request is sent, so subscribers see every attempt, including ones
            // that fail or return nothing. The null-conditional call skips the event when there
            // are no subscribers.
            InterfaceCalled?.Invoke();//引发对接口是否调用的事件

            var url = PririBexRequestUrl.IntellIfAAAAgentUri;
            // Only resultStr of the agent reply is used; whatever envelope fields it carries
            // besides that are ignored here.
            var response = JsonHelper.DeserializeJsonToObject<IntellIfAgentResponse>(HttpWebServerContext.PostJson(url, json),false);
            // A null reply or an empty resultStr is logged together with the request JSON. The
            // method still returns without throwing: null when the reply itself was null,
            // otherwise the empty resultStr.
            if (string.IsNullOrEmpty(response?.resultStr))
            {
                LogHelper.Logger.Error($"通过3A访问云天Post接口的返回数据为空！请求接口为:{url}、请求字符串为：{json}");
            }

            return response?.resultStr;
        }

        /// <summary>
        /// 智能人脸服务-GET方法
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string GetDownLoadStringToIntellifByAgent(string url)
        {
            // Same event contract as the POST path: the event fires before the agent call, whether
            // or not the call succeeds.
            InterfaceCalled?.Invoke();//引发对接口是否调用的事件

            var url1 = PririBexRequestUrl.IntellIfAAAAgentUri;
            // For the GET variant only Url is set and Param is left unset, yet the agent is still
            // reached with a POST to the same agent URI.
            var request = new IntellIfAgentRequest()
            {
                Url = url
            };
            var json = JsonHelper.SerializeObject(request);
            var response = JsonHelper.DeserializeJsonToObject<IntellIfAgentResponse>(HttpWebServerContext.PostJson(url1, json), false);

            if (string.IsNullOrEmpty(response?.resultStr))
            {
                LogHelper.Logger.Error($"通过3A访问云天Get接口的返回数据为空！请求接口为:{url1}、回应字符串为：{json}");
            }

            return response?.resultStr;
        }

        #endregion

        #region 行政区域

        /// <summary>
        /// 查询根节点获取IntellIf行政区域信息
        /// </summary>
        /// <returns></returns>
        public static IntellIfDistrictModel GetRootDistrictModel()
        {
            // The root is found by asking the zone endpoint for district nodes with no id. The
            // first element of Data is taken as the root; any further elements are ignored.
            var url = PririBexRequestUrl.GetIntellIfZoneUri;
            LogHelper.Logger.Info($"GetRootDistrictModel，请求地址：{url}");
            var inputParam = new IntellIfZoneQueryRequest
            {
                nodeType = "district"
            };
            var param = JsonHelper.SerializeObject(inputParam);
            LogHelper.Logger.Info($"GetRootDistrictModel，输入参数：{param}");
            var result = PostJsonToIntellifByAgentEx(url, param);
            LogHelper.Logger.Info($"GetRootDistrictModel，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            // Each failure step returns null: an empty reply, an unparsable envelope, a null Data
            // list, or an empty Data list. Callers cannot tell these cases apart.
            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfDistrictModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            var data = response.Data;
            if (data == null)
            {
                return null;
            }

            if (data.Count == 0)
            {
                return null;
            }

            return data[0];
        }

        /// <summary>
        /// 查询行政区域列表
        /// </summary>
        /// <param name="rootDistrictId">根行政区域id</param>
        /// <returns></returns>
        public static List<IntellIfDistrictModel> GetDistrictList(long rootDistrictId)
        {
            var url = PririBexRequestUrl.GetIntellIfZoneUri;
            LogHelper.Logger.Info($"GetDistrictList，请求地址：{url}");
            // The same zone endpoint as the root query, now given a parent id, userId 0 and empty
            // count/spread node types, so that the children of that district are listed.
            var inputParam = new IntellIfZoneQueryRequest
            {
                id = rootDistrictId,
                userId = 0,
                nodeType = "district",
                countNodeType = string.Empty,
                spreadNodeType = string.Empty
            };
            var param = JsonHelper.SerializeObject(inputParam);
            LogHelper.Logger.Info($"GetDistrictList，输入参数：{param}");
            var result = PostJsonToIntellifByAgentEx(url, param);
            LogHelper.Logger.Info($"GetDistrictList，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfDistrictModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            // Data is returned as is, so the caller may get null or an empty list when the
            // envelope has no items.
            return response.Data;
        }

        /// <summary>
        /// 查询区域列表
        /// </summary>
        /// <param name="districtId">行政区域id</param>
        /// <returns></returns>
        public static List<IntellIfAreaModel> GetAreaList(long districtId)
        {
            var url = PririBexRequestUrl.GetIntellIfZoneUri;
            LogHelper.Logger.Info($"GetAreaList，请求地址：{url}");
            // This request has the same shape as in GetDistrictList, including nodeType
            // "district". Only the response is parsed differently, as area models, so the server
            // reply decides which fields are filled.
            var inputParam = new IntellIfZoneQueryRequest
            {
                id = districtId,
                userId = 0,
                nodeType = "district",
                countNodeType = string.Empty,
                spreadNodeType = string.Empty
            };
            var param = JsonHelper.SerializeObject(inputParam);
            LogHelper.Logger.Info($"GetAreaList，输入参数：{param}");
            var result = PostJsonToIntellifByAgentEx(url, param);
            LogHelper.Logger.Info($"GetAreaList，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfAreaModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            return response.Data;
        }

        #endregion

        #region 视频通道

        /// <summary>
        /// 查询视频通道列表
        /// </summary>
        /// <param name="areaId">区域节点</param>
        /// <returns></returns>
        public static List<IntellIfCameraModel> GetCameraList(long areaId)
        {
            var url = PririBexRequestUrl.GetIntellIfZoneUri;
            LogHelper.Logger.Info($"GetCameraList，请求地址：{url}");
            // nodeType "area" together with an area id asks the zone endpoint for the cameras
            // under that area.
            var inputParam = new IntellIfZoneQueryRequest
            {
                id = areaId,
                userId = 0,
                nodeType = "area",
                countNodeType = string.Empty,
                spreadNodeType = string.Empty
            };
            var param = JsonHelper.SerializeObject(inputParam);
            LogHelper.Logger.Info($"GetCameraList，输入参数：{param}");
            var result = PostJsonToIntellifByAgentEx(url, param);
            LogHelper.Logger.Info($"GetCameraList，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            // The response is parsed as camera models; Data is returned unchanged, and may be null
            // or empty.
            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfCameraModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            return response.Data;
        }

        #endregion

        #region 根据身份证查询身份证底片

        /// <summary>
        /// 根据身份证查询身份证底片图片文件路径
        /// </summary>
        public static string GetIdCardImage(string idCardNo)
        {
            // Gets the photo as base64 through GetIdCardBase64Image, decodes it, and writes it to
            // disk. The return value is the file path, or an empty string when no image was found.
            var base64String = GetIdCardBase64Image(idCardNo);
            if (string.IsNullOrWhiteSpace(base64String))
            {
                return string.Empty;
            }

            // Convert.FromBase64String throws FormatException if the service returns text that is
            // not valid base64; nothing here catches it.
            var bts = Convert.FromBase64String(base64String);
            // Files go under the application base directory in FaceImages\IdCard, then into one
            // subfolder per day named yyyyMMdd.
            var directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"FaceImages\IdCard");
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            directory = Path.Combine(directory, DateTime.Now.ToString("yyyyMMdd"));
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // The file name joins the card number and a timestamp to the second, for example
            // <idCardNo>_yyyyMMddHHmmss.bmp inside that day's folder.
            var filePath = Path.Combine(directory, idCardNo + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bmp");
            // The using block disposes the memory stream once the bitmap built from it has been
            // saved.
            using (var stream = new MemoryStream(bts))
            {
                var image = new Bitmap(stream);
                image.Save(filePath);
            }

            return filePath;
        }

        /// <summary>
        /// 根据身份证查询身份证底片图片ID
        /// </summary>
        public static string GetIdCardImageId(string idCardNo)
        {
            // Unlike GetIdCardBase64Image, the card number is placed into the URL, and the payload
            // is an empty string, not the number.
            LogHelper.Logger.Info($"GetIdCardImageId，输入参数：{idCardNo}");
            if (string.IsNullOrWhiteSpace(idCardNo))
            {
                return string.Empty;
            }
            var url = PririBexRequestUrl.GetIntellIfIdCardInfoUriExtend(idCardNo);
            LogHelper.Logger.Info($"GetIdCardImageId，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return string.Empty;
            }

            // The returned id is read from Data.imageInfo.Id. Any missing link along the way
            // (empty reply, envelope, Data or imageInfo) gives an empty string.
            var result = PostJsonToIntellifByAgentEx(url, string.Empty);//此接口下，没有输入参数(不能是null)
            LogHelper.Logger.Info($"GetIdCardImageId，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return string.Empty;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyModel<IntellIfIdCardModelExtend>>(result, false);
            if (response == null)
            {
                return string.Empty;
            }

            var data = response.Data;
            if (data == null)
            {
                return string.Empty;
            }

            var imageInfo = data.imageInfo;
            if (imageInfo == null)
            {
                return string.Empty;
            }

            return imageInfo.Id;
        }

        /// <summary>
        /// 根据身份证查询身份证底片图片(Base64格式)
        /// </summary>
        public static string GetIdCardBase64Image(string idCardNo)
        {
            LogHelper.Logger.Info($"GetIdCardBase64Image，输入参数：{idCardNo}");
            if (string.IsNullOrWhiteSpace(idCardNo))
            {
                return string.Empty;
            }
            // This URL takes no arguments; the card number itself is sent as the agent Param.
            var url = PririBexRequestUrl.GetIntellifIdCardInfoUri();
            LogHelper.Logger.Info($"GetIdCardBase64Image，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return string.Empty;
            }

            var result = PostJsonToIntellifByAgentEx(url, idCardNo);
            LogHelper.Logger.Info($"GetIdCardBase64Image，输出参数：{result}");
            if (string.IsNullOrWhiteSpace(result))
            {
                return string.Empty;
            }

            // The reply is a list, and only XP of the first item is returned as the base64 image.
            // An empty list gives an empty string.
            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfIdCardModel>>(result, false);
            if (response == null)
            {
                return string.Empty;
            }

            var data = response.Data;
            if (data == null)
            {
                return string.Empty;
            }

            if (data.Count == 0)
            {
                return string.Empty;
            }

            return data[0].XP;
        }

        #endregion

        #region 上传

        #region Base64图片和本地图片和Url图片

        /// <summary>
        /// 上传Base64图片(type:1直接比对 0特征抽取，不入库 2抽取特征，入库)
        /// </summary>
        /// <param name="base64ImageString">Base64图片字符串</param>
        /// <param name="face">100*100人像或100*100人脸小图</param>
        /// <param name="type">1：直接比对、 0特征抽取不入库、 2抽取特征入库</param>
        /// <returns></returns>
        public static IntellIfImageModel UploadBase64Image(string base64ImageString, bool face, int type)
        {
            LogHelper.Logger.Info($"UploadBase64Image，输入参数：{base64ImageString}");

            // face and type select the upload URL. type follows the summary: 1 compares directly,
            // 0 extracts features without storing, and 2 extracts and stores.
            var url = PririBexRequestUrl.GetIntellIfUploadBase64ImageUri(face, type);
            LogHelper.Logger.Info($"UploadBase64Image，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            // The URL is checked before the image string, so a blank URL returns null even when an
            // image is supplied.
            if (string.IsNullOrWhiteSpace(base64ImageString))
            {
                return null;
            }

            // The base64 string is sent as the bare agent Param; it is not wrapped in a JSON
            // object.
            var result = PostJsonToIntellifByAgentEx(url, base64ImageString);
            LogHelper.Logger.Info($"UploadBase64Image，输出参数：{result}");
            if (string.IsNullOrWhiteSpace(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyModel<IntellIfImageModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            // Data is the single image model from the envelope, or null when the envelope has
            // none.
            return response.Data;
        }

        /// <summary>
        /// 上传本地图片(type:1直接比对 0特征抽取，不入库 2抽取特征，入库)
        /// </summary>
        /// <param name="filePath">本地图片文件路径</param>
        /// <param name="face">100*100人像或100*100人脸小图</param>
        /// <param name="type">1：直接比对、 0特征抽取不入库、 2抽取特征入库</param>
        /// <returns></returns>
        public static IntellIfImageModel UploadLocalImage(string filePath, bool face, int type)
        {
            LogHelper.Logger.Info($"UploadLocalImage，输入参数：{filePath}");
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return null;
            }
            // A missing file returns null instead of throwing; other I/O errors from opening or
            // reading the file are not caught.
            if (!File.Exists(filePath))
            {
                return null;
            }

            var base64Str = string.Empty;
            // The file is opened read-only with FileShare.Read, so other readers can still use it.
            // It stays open until the upload returns, because every return below is inside this
            // using block.
            using (var fs = new System.IO.FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The whole file is read into one buffer and base64-encoded. After that, the local
                // upload becomes the same request as UploadBase64Image.
                var bytes = new byte[fs.Length];
                fs.Read(bytes, 0, (int)fs.Length);
                base64Str = Convert.ToBase64String(bytes);

                // The same URL builder as UploadBase64Image is used, so face and type mean the
                // same thing for local files.
                var url = PririBexRequestUrl.GetIntellIfUploadBase64ImageUri(face, type);
                LogHelper.Logger.Info($"UploadLocalImage，请求地址：{url}");
                if (string.IsNullOrWhiteSpace(url))
                {
                    return null;
                }
                var result = PostJsonToIntellifByAgentEx(url, base64Str);
                LogHelper.Logger.Info($"UploadLocalImage，输出参数：{result}");
                if (string.IsNullOrWhiteSpace(result))
                {
                    return null;
                }

                var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyModel<IntellIfImageModel>>(result, false);
                if (response == null)
                {
                    return null;
                }

                return response.Data;
            }
        }

        /// <summary>
        /// 上传远程图片Url(type:1直接比对 0特征抽取，不入库 2抽取特征，入库)
        /// </summary>
        /// <param name="fileUrl">远程图片Url</param>
        /// <param name="face">100*100人像或100*100人脸小图</param>
        /// <param name="type">1：直接比对、 0特征抽取不入库、 2抽取特征入库</param>
        /// <returns></returns>
        public static IntellIfImageModel UploadRemoteImage(string fileUrl, bool face, int type)
        {
            LogHelper.Logger.Info($"UploadRemoteImage，输入参数：{fileUrl}");
            if (string.IsNullOrWhiteSpace(fileUrl))
            {
                return null;
            }

            // Remote images use their own URL builder. The image URL string itself becomes the
            // agent Param, and no bytes are read here.
            var url = PririBexRequestUrl.GetIntellIfUploadRemoteImageUri(face, type);
            LogHelper.Logger.Info($"UploadRemoteImage，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            var result = PostJsonToIntellifByAgentEx(url, fileUrl);
            LogHelper.Logger.Info($"UploadRemoteImage，输出参数：{result}");
            if (string.IsNullOrWhiteSpace(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyModel<IntellIfImageModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            return response.Data;
        }

        #endregion

        #endregion

        #region 下载

        /// <summary>
        /// 根据抓拍图片Id查询抓拍详细信息
        /// </summary>
        /// <param name="imageId">图片ID</param>
        /// <returns></returns>
        public static IntellIfFaceQueryModel GetIntellIfFaceInfoByImageId(string imageId)
        {
            // Looks up the full capture record for an image id. The id is posted as the bare agent
            // Param.
            LogHelper.Logger.Info($"GetIntellIfFaceInfoByImageId，输入参数：{imageId}");
            if (string.IsNullOrWhiteSpace(imageId))
            {
                return null;
            }

            var url = PririBexRequestUrl.GetIntellIfFaceInfoUri();
            LogHelper.Logger.Info($"GetIntellIfFaceInfoByImageId，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            var result = PostJsonToIntellifByAgentEx(url, imageId);
            LogHelper.Logger.Info($"GetIntellIfFaceInfoByImageId，输出参数：{result}");
            if (string.IsNullOrWhiteSpace(result))
            {
                return null;
            }

            // The reply is a list, and only the first record is returned; further records are
            // ignored.
            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfFaceQueryModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            var data = response.Data;
            if (data == null)
            {
                return null;
            }

            if (data.Count == 0)
            {
                return null;
            }

            var model = data[0];
            // The face rectangle arrives as a JSON string inside the record and is parsed into
            // FaceRectModel. When the string is blank, FaceRectModel keeps whatever
            // deserialization left in it.
            var faceRectString = model.FaceRectString;
            if (!string.IsNullOrWhiteSpace(faceRectString))
            {
                var faceRectModel = JsonHelper.DeserializeJsonToObject<IntellIfFaceRectModel>(faceRectString, false);
                model.FaceRectModel = faceRectModel;
            }
            return model;
        }

        /// <summary>
        /// 根据比对搜索图片ID查询搜索抓拍记录(指定行政区域)
        /// </summary>
        /// <param name="searchFaceParam">搜索参数</param>
        /// <param name="districtid">行政区域id</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页行数</param>
        /// <returns></returns>
        public static List<IntellIfFaceSearchModel> GetIntellIfSearchFaceByDistrictId(IntellIfSearchFaceRequest searchFaceParam,
            string districtid, int pageIndex, int pageSize)
        {
            if (searchFaceParam == null)
            {
                return null;
            }

            var url = PririBexRequestUrl.GetIntellIfSearchFaceByDistrictIdUri();
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByDistrictId，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            // The search parameters are serialized twice. The inner JSON becomes the string value
            // of param inside an outer object that also holds url, id, pageIndex and pageSize. For
            // example, a request R with district d and page 1 of 20 yields {"url":...,"param":"<R
            // as escaped JSON>","id":"d","pageIndex":1,"pageSize":20}, assuming JsonHelper keeps
            // the property names as written.
            var inputJson = JsonHelper.SerializeObject(searchFaceParam);
            var param = JsonHelper.SerializeObject(new
            {
                url,
                param = inputJson,
                id = districtid,
                pageIndex,
                pageSize
            });
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByDistrictId，输入参数：{param}");
            // This object is posted through PostJsonToIntellifByAgent directly, not through the Ex
            // wrapper, so the outer object takes the place of an IntellIfAgentRequest. The event
            // is still raised.
            var result = PostJsonToIntellifByAgent(param);
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByDistrictId，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfFaceSearchModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            // Data is returned unchanged, so an empty result may come back as null or as an empty
            // list.
            return response.Data;
        }

        /// <summary>
        /// 根据比对搜索图片ID查询搜索抓拍记录(指定区域)
        /// </summary>
        /// <param name="searchFaceParam">搜索比对参数</param>
        /// <param name="areaId">指定区域</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页行数</param>
        /// <returns></returns>
        public static List<IntellIfFaceSearchModel> GetIntellIfSearchFaceByAreaId(IntellIfSearchFaceRequest searchFaceParam,
            string areaId, int pageIndex, int pageSize)
        {
            if (searchFaceParam == null)
            {
                return null;
            }

            var url = PririBexRequestUrl.GetIntellIfSearchFaceByAreaIdUri();
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByAreaId，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            var inputJson = JsonHelper.SerializeObject(searchFaceParam);
            // The outer object is built the same way as in the district search, with the area id
            // in the id field.
            var param = JsonHelper.SerializeObject(new
            {
                url,
                param = inputJson,
                id = areaId,
                pageIndex,
                pageSize
            });
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByAreaId，输入参数：{param}");
            var result = PostJsonToIntellifByAgent(param);
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByAreaId，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            // Area results come back grouped per station. They are parsed as station models here,
            // and flattened below into one list of face results.
            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfFaceSearchStationModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            var data = response.Data;
            if (data == null)
            {
                return null;
            }

            if (data.Count == 0)
            {
                return null;
            }

            var finalResult = new List<IntellIfFaceSearchModel>();
            // Each station's FaceResult list is appended in station order, and stations with a
            // null list are skipped. For example, stations holding 3, null and 2 results give a
            // single list of 5.
            foreach (var stationModel in data)
            {
                if (stationModel.FaceResult != null)
                {
                    finalResult = finalResult.Concat(stationModel.FaceResult).ToList();
                }
            }

            // An empty list means stations were returned but none had results. A null return means
            // the reply, envelope or Data was missing or empty.
            return finalResult;
        }

        /// <summary>
        /// 根据比对搜索图片ID查询搜索抓拍记录(指定摄像机)
        /// </summary>
        /// <param name="searchFaceParam">搜索参数</param>
        /// <param name="cameraId">指定摄像头</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页行数</param>
        /// <returns></returns>
        public static List<IntellIfFaceSearchModel> GetIntellIfSearchFaceByCameraId(IntellIfSearchFaceRequest searchFaceParam,
            string cameraId, int pageIndex, int pageSize)
        {
            if (searchFaceParam == null)
            {
                return null;
            }

            var url = PririBexRequestUrl.GetIntellIfSearchFaceByCameraIdUri();
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByCameraId，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            var inputJson = JsonHelper.SerializeObject(searchFaceParam);
            // The outer object is built the same way as in the district search, with the camera id
            // in the id field. The reply is parsed directly as a flat list of face results.
            var param = JsonHelper.SerializeObject(new
            {
                url,
                param = inputJson,
                id = cameraId,
                pageIndex,
                pageSize
            });
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByCameraId，输入参数：{param}");
            var result = PostJsonToIntellifByAgent(param);
            LogHelper.Logger.Info($"GetIntellIfSearchFaceByCameraId，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfFaceSearchModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            return response.Data;
        }

        /// <summary>
        /// 根据比对搜索图片ID查询搜索抓拍记录
        /// </summary>
        /// <param name="searchFaceParam">搜索参数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页行数</param>
        /// <returns></returns>
        public static List<IntellIfFaceSearchModel> GetIntellIfSearchFace(IntellIfSearchFaceRequest searchFaceParam, int pageIndex, int pageSize)
        {
            if (searchFaceParam == null)
            {
                return null;
            }

            // Unlike the three id-scoped searches, paging goes into the URL here. The body is only
            // the serialized search parameters, sent through the usual Ex wrapper.
            var url = PririBexRequestUrl.GetIntellIfSearchFaceUri(pageIndex, pageSize);
            LogHelper.Logger.Info($"GetIntellIfSearchFace，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            var param = JsonHelper.SerializeObject(searchFaceParam);
            LogHelper.Logger.Info($"GetIntellIfSearchFace，输入参数：{param}");
            var result = PostJsonToIntellifByAgentEx(url, param);
            LogHelper.Logger.Info($"GetIntellIfSearchFace，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfFaceSearchModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            return response.Data;
        }

        /// <summary>
        /// 根据图片区域或车辆区域查询抓拍记录或布控预警记录
        /// </summary>
        /// <param name="faceQueryParam">图片区域或车辆区域查询参数</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页行数</param>
        /// <returns></returns>
        public static List<IntellIfFaceQueryModel> GetIntellIfQueryFaceByZone(IntellIfFaceQueryRequest faceQueryParam, int pageIndex, int pageSize)
        {
            if (faceQueryParam == null)
            {
                return null;
            }

            // Paging is also put into the URL. The query body goes through the Ex wrapper as
            // serialized JSON.
            var url = PririBexRequestUrl.GetIntellIfFaceQueryUri(pageIndex, pageSize);
            LogHelper.Logger.Info($"GetIntellIfQueryFaceByZone，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            var param = JsonHelper.SerializeObject(faceQueryParam);
            LogHelper.Logger.Info($"GetIntellIfQueryFaceByZone，输入参数：{param}");
            var result = PostJsonToIntellifByAgentEx(url, param);
            LogHelper.Logger.Info($"GetIntellIfQueryFaceByZone，输出参数：{result}");
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyList<IntellIfFaceQueryModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            var data = response.Data;
            if (data == null)
            {
                return null;
            }

            // Unlike GetIntellIfSearchFace, an empty Data list gives null here rather than the
            // empty list.
            if (data.Count == 0)
            {
                return null;
            }

            // Each record's face rectangle string is parsed in place. Records with a blank string
            // are left as they are, and the same list instance is returned.
            foreach (var queryModel in data)
            {
                var faceRectString = queryModel.FaceRectString;
                if (!string.IsNullOrWhiteSpace(faceRectString))
                {
                    var faceRectModel = JsonHelper.DeserializeJsonToObject<IntellIfFaceRectModel>(faceRectString, false);
                    queryModel.FaceRectModel = faceRectModel;
                }
            }

            return data;
        }

        /// <summary>
        /// 根据抓拍Id查询图片信息
        /// </summary>
        /// <param name="faceId">抓拍Id</param>
        /// <returns></returns>
        public static IntellIfImageModel GetIntellIfImageInfoByFaceId(string faceId)
        {
            LogHelper.Logger.Info($"GetIntellIfImageInfoByFaceId，输入参数：{faceId}");
            if (string.IsNullOrWhiteSpace(faceId))
            {
                return null;
            }

            // The face id is placed into the URL, and the GET-style agent helper is used, so no
            // Param is sent.
            var url = PririBexRequestUrl.GetIntellIfImageInfoUri(faceId);
            LogHelper.Logger.Info($"GetIntellIfImageInfoByFaceId，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            var result = GetDownLoadStringToIntellifByAgent(url);
            LogHelper.Logger.Info($"GetIntellIfImageInfoByFaceId，输出参数：{result}");
            if (string.IsNullOrWhiteSpace(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyModel<IntellIfImageModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            var data = response.Data;
            if (data == null)
            {
                return null;
            }

            // As in the other image lookups, FaceRectString is parsed into FaceRectModel only when
            // it is not blank.
            var faceRectString = data.FaceRectString;
            if (!string.IsNullOrWhiteSpace(faceRectString))
            {
                var faceRectModel = JsonHelper.DeserializeJsonToObject<IntellIfFaceRectModel>(faceRectString, false);
                data.FaceRectModel = faceRectModel;
            }
            return data;
        }

        /// <summary>
        /// 根据比对搜索图片Id查询命中统计记录
        /// </summary>
        /// <param name="searchFaceParam">搜索参数</param>
        /// <returns></returns>
        public static IntellIfFaceSearchStatisticModel GetIntellIfSearchFaceStatistic(IntellIfSearchFaceRequest searchFaceParam)
        {
            if (searchFaceParam == null)
            {
                return null;
            }

            // Returns one statistics model, not a list. The search parameters are sent as JSON
            // through the Ex wrapper, with no paging.
            var url = PririBexRequestUrl.GetIntellIfSearchFaceStatisticUri();
            LogHelper.Logger.Info($"GetIntellIfSearchFaceStatistic，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }

            var param = JsonHelper.SerializeObject(searchFaceParam);
            LogHelper.Logger.Info($"GetIntellIfSearchFaceStatistic，输入参数：{param}");
            var result = PostJsonToIntellifByAgentEx(url, param);
            LogHelper.Logger.Info($"GetIntellIfSearchFaceStatistic，输出参数：{result}");
            if (string.IsNullOrWhiteSpace(result))
            {
                return null;
            }

            // The envelope here holds a single model. Its Data is returned as is, or null when the
            // reply is blank or cannot be parsed.
            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyModel<IntellIfFaceSearchStatisticModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            return response.Data;
        }

        /// <summary>
        /// 根据图片Id查询图片信息
        /// </summary>
        /// <param name="faceId">图片Id</param>
        /// <returns></returns>
        public static IntellIfImageModel GetIntellIfFaceImageByFaceId(string faceId)
        {
            LogHelper.Logger.Info($"GetIntellIfFaceImageByFaceId，输入参数：{faceId}");
            if (string.IsNullOrWhiteSpace(faceId))
            {
                return null;
            }

            // Unlike GetIntellIfImageInfoByFaceId, this URL takes no id; the face id is posted as
            // the bare agent Param through the POST path.
            var url = PririBexRequestUrl.GetIntellIfFaceImageUri();
            LogHelper.Logger.Info($"GetIntellIfFaceImageByFaceId，请求地址：{url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            var result = PostJsonToIntellifByAgentEx(url, faceId);
            LogHelper.Logger.Info($"GetIntellIfFaceImageByFaceId，输出参数：{result}");
            if (string.IsNullOrWhiteSpace(result))
            {
                return null;
            }

            var response = JsonHelper.DeserializeJsonToObject<IntellIfResponseBodyModel<IntellIfImageModel>>(result, false);
            if (response == null)
            {
                return null;
            }

            var data = response.Data;
            if (data == null)
            {
                return null;
            }

            // The rectangle string is parsed into FaceRectModel the same way as in the other image
            // lookups, and the completed image model is returned.
            var faceRectString = data.FaceRectString;
            if (!string.IsNullOrWhiteSpace(faceRectString))
            {
                var faceRectModel = JsonHelper.DeserializeJsonToObject<IntellIfFaceRectModel>(faceRectString, false);
                data.FaceRectModel = faceRectModel;
            }
            return data;
        }

        #endregion

    }
}
