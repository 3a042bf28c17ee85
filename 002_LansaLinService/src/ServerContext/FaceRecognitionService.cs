/*
 * Client for the face-recognition server. Each public operation checks or builds a request model,
 * serializes it with JsonHelper, posts it to an endpoint under the configured face server and
 * deserializes the JSON reply into a response model. Every post goes through
 * PostRequestJsonToFaceServer, which first raises InterfaceCalled. It then either posts the JSON
 * directly or, off the police network, relays it through GateKeeperService as a form field.
 * Endpoint URLs are rebuilt from ClientConfig on each access, so configuration changes apply to
 * the next call. Most wrappers throw when the reply deserializes to null, while the confirm and
 * one-to-one compare paths read status in their own ways.
 */
using System;
using System.Collections.Generic;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Service.ServerJsonModel.FaceReconition;
using LansaLin.Tools;
using LansaLin.Service.Commons;
using System.IO;
using LansaLin.Commons;
using LansaLin.Entities.Entities;
using LansaLin.Models.Entities;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// Holds no connection or cache; the only static state is the InterfaceCalled event, and every
    /// call reads configuration afresh.
    /// </summary>
    public static class FaceRecognitionService
    {
        /// <summary>
        /// 人脸相关接口调用次数自增
        /// </summary>
        public static event Action InterfaceCalled;
        /// <summary>
        /// Status text that IsConfirmOk searches for inside the raw reply string.
        /// </summary>
        public const string ResponseSucces = "000";
        public const string ResponseUpdating = "006";//正在更新库数据，不能配置
        public const int FaceConfigMinVersion = 1;
        #region 服务器地址
        private static string faceServer
        {
            get
            {
                // The scheme is fixed to http; only the IP and port come from
                // ClientConfig.Instance, and every endpoint below appends a fixed path to this
                // value.
                string rtnStr = string.Format("http://{0}:{1}",
                    ClientConfig.Instance.FaceServerIp,
                    ClientConfig.Instance.FaceServerPort);
                return rtnStr;
            }
        }

        private static string faceServerForLocalDebug
        {
            get
            {
                return "http://10.42.5.10:8080"; 
            }
        }
        /// <summary>
        /// Read from ClientConfig on each call; decides the transport used in
        /// PostRequestJsonToFaceServer.
        /// </summary>
        private static bool IsPoliceNetwork { get { return ClientConfig.Instance.IsPoliceNetwork; } }

        /// <summary>
        /// 上传源图和抠脸图地址
        /// </summary>
        private static string UploadImagUrl
        {
            get
            {
                // Target of both UploadImages overloads; the body carries the face crop and the
                // source image as Base64 text.
                string rtnStr = string.Format("{0}/faceRecog/faceApp/uploadImage", faceServer);
                return rtnStr;
            }
        }

        /// <summary>
        /// 人像识别1：N地址
        /// </summary>
        private static string searchFacesUrl
        {
            get
            {
                string rtnStr = faceServer;
                rtnStr = string.Format("{0}/faceRecog/faceApp/AppsearchFaces", rtnStr);
                return rtnStr;
            }
        }

        /// <summary>
        /// 红名单人员详情地址
        /// </summary>
        private static string RedListPersonInfoUrl
        {
            get
            {
                return faceServer + "/faceRecog/faceApp/redList";
            }
        }

        /// <summary>
        /// 比中确认地址
        /// </summary>
        private static string faceRecoConfirmUrl
        {
            get
            {
                string rtnStr = faceServer;
                rtnStr = string.Format("{0}/faceRecog/faceApp/comfirmFace", rtnStr);
                return rtnStr;
            }
        }

        /// <summary>
        /// 比中确认（新接口）地址
        /// </summary>
        private static string faceRecoConfirmNewUrl
        {
            get
            {
                return faceServer + "/faceRecog/faceApp/newComfirm";
            }
        }

        /// <summary>
        /// 单照片比对地址
        /// </summary>
        private static string faceComparOneVsOneUrl
        {
            get
            {
                return faceServer + "/faceRecog/compar/image";
            }
        }
        
        #endregion

        #region 获取配置数据
        /// <summary>
        /// 获取原始数据地址
        /// </summary>
        private static string GetConfigDataUrl
        {
            get
            {
                string rtnStr;
                rtnStr = faceServer + "/faceRecog/faceApp/getDate";
                return rtnStr;
            }
        }

        /// <summary>
        /// 发送请求给静态图片1：N服务器
        /// </summary>
        /// <param name="url"></param>
        /// <param name="reqJson">请求数据</param>
        /// <returns></returns>
        private static string PostRequestJsonToFaceServer(string url, string reqJson)
        {
            // The event fires before the request is sent, so a call is counted even if the post
            // then fails or throws.
            if (InterfaceCalled!=null)
            {
                InterfaceCalled();
            }
            // On the police network the JSON goes straight to the face server as the request body.
            if (IsPoliceNetwork)
            {
                return HttpWebServerContext.HttpPostDownLoadString(url, reqJson);
            }
            else
            {
                // Otherwise the JSON is wrapped as the single form field "params".
                // GateKeeperService adds its own fields, including this URL as the destination,
                // and posts everything to the gateway, which returns the face server's reply as
                // text.
                Dictionary<string, string> paramDict = new Dictionary<string, string>();
                paramDict.Add("params", reqJson);
                return GateKeeperService.SendData(url, paramDict);
            }
        }

        //发送请求(获取配置数据json格式) 
        private static string GetConfigData(string reqJson)
        {
            return PostRequestJsonToFaceServer(GetConfigDataUrl, reqJson);
        }

        /// <summary>
        /// A null request is rejected before any network call. A reply that deserializes to null
        /// becomes a FormatException carrying the raw text, so the bad reply can be inspected.
        /// </summary>
        public static GetFaceConfigDataResponse GetConfigData(GetFaceConfigDataRequest req)
        {
            if (req == null)
            {
                throw new Exception("获取服务器人脸配置数据的请求参数为空");
            }
            // SerializeObject returns a string, so this resolves to the private string overload
            // rather than back into this method.
            string respJson = GetConfigData(JsonHelper.SerializeObject(req));

            GetFaceConfigDataResponse resp = JsonHelper.DeserializeJsonToObject<GetFaceConfigDataResponse>(respJson);
            if (resp != null)
            {
                return resp;
            }
            else
            {
                throw new FormatException("获取服务器人脸配置数据的返回数据失败,respJson:" + respJson);
            }
        }

        /// <summary>
        /// Convenience overload that sends a default-constructed request through the validating
        /// overload above.
        /// </summary>
        public static GetFaceConfigDataResponse GetConfigData() { return GetConfigData(new GetFaceConfigDataRequest()); }

        #endregion
        #region 上传图片
        /// <summary>
        /// 发送上传源图和抠脸图的HTTP请求并返回回应
        /// </summary>
        /// <param name="reqJson"></param>
        /// <returns></returns>
        private static string UploadImages(string reqJson)
        {
            LogHelper.Logger.Debug("发送上传源图和抠脸图的请求给服务器。。。");

            string respJson = PostRequestJsonToFaceServer(UploadImagUrl, reqJson);

            LogHelper.Logger.Debug("收到服务器返回的上传源图和抠脸图的回应。回应为：" + respJson);

            return respJson;
        }

        /// <summary>
        /// 上传图片请求返回JSON对象
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public static UploadImageResponse UploadImages(UploadImageRequest req)
        {
            // Same pattern as GetConfigData: null request throws, and a reply that does not
            // deserialize throws FormatException with the raw reply.
            if (req == null)
            {
                throw new Exception("静态1：N上传图片到服务器的请求参数为空");
            }
            string respJson = UploadImages(JsonHelper.SerializeObject(req));
            UploadImageResponse resp = JsonHelper.DeserializeJsonToObject<UploadImageResponse>(respJson);
            if (resp != null)
            {
                return resp;
            }
            else
            {
                throw new FormatException("解析静态1：N上传图片到服务器返回数据失败,respJson:" + respJson);
            }
        }

        /// <summary>
        /// 根据源图和抠脸图的本地文件路径，调用上传图片接口
        /// </summary>
        /// <param name="faceImagePath">抠脸图的本地文件路径</param>
        /// <param name="origImagePath">源图的本地文件路径</param>
        /// <returns></returns>
        public static UploadImageResponse UploadImages(string faceImagePath, string origImagePath)
        {
            // Both files are read whole before any network call, so a missing file throws here.
            // Base64 makes the payload about four thirds the size of the images: for example, 300
            // KB of images become about 400 KB of text.
            byte[] faceImgBt = File.ReadAllBytes(faceImagePath);
            byte[] origImgBt = File.ReadAllBytes(origImagePath);
            UploadImageRequest uploadImageReq = new UploadImageRequest()
            {
                FacePic = Convert.ToBase64String(faceImgBt),
                OrgPic = Convert.ToBase64String(origImgBt)
            };
            // Delegates to the model overload, which serializes the request and checks the reply.
            return UploadImages(uploadImageReq);
        }

        #endregion

        #region 1：N比对人脸
        /// <summary>
        /// 根据FaceRecognitionOneVsNParam类转换成SearchFacesOneVsNRequest
        /// </summary>
        private static SearchFacesOneVsNRequest ConvertToSearchFacesOneVsNRequestFromParam(
            Entities.Entities.FaceRecognitionOneVsNParam param,
            string platformId)
        {
            // A null param yields a null request, which the SearchFaces(request) overload then
            // rejects with its null-request exception.
            if (param == null)
            {
                return null;
            }
            // Copies the query fields one to one and takes PlatformID from the separate platformId
            // argument.
            return new SearchFacesOneVsNRequest()
            {
                guid=param.guid,
                DataSource=param.DataSource,
                TopPic=param.TopPic,
                TimeOut=param.TimeOut,
                UserID=param.UserID,
                username=param.username,
                password_key=param.password_key,
                AgeGroup=param.AgeGroup,
                AreaCode=param.AreaCode,
                SEX=param.SEX,
                PlatformID = platformId
            };
        }

        /// <summary>
        /// 发送人像对比1：N的请求并返回回应
        /// </summary>
        /// <param name="reqJson"></param>
        /// <returns></returns>
        private static string SearchFaces(string reqJson)
        {
            LogHelper.Logger.Debug("发送1：N人像识别请求给服务器。。。");

            string respJson = PostRequestJsonToFaceServer(searchFacesUrl, reqJson);

            LogHelper.Logger.Debug("收到服务器返回的1：N人像识别回应。");

            return respJson;
        }

        /// <summary>
        /// 人像对比1：N请求返回JSON对象
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public static SearchFacesOneVsNResponse SearchFaces(SearchFacesOneVsNRequest req)
        {
            if (req == null)
            {
                throw new Exception("静态1：N人像识别请求参数为空");
            }
            else
            {
                // Eight fields are required and checked in a fixed order, and the first empty one
                // throws ArgumentNullException naming it. For example, a request with guid set but
                // PlatformID empty reports PlatformID, even if later fields are also empty.
                if (string.IsNullOrEmpty(req.guid)) { throw new ArgumentNullException("guid", "静态1：N人像识别请求参数的必填项不允许为空"); }
                if (string.IsNullOrEmpty(req.PlatformID)) { throw new ArgumentNullException("PlatformID", "静态1：N人像识别请求参数的必填项不允许为空"); }
                if (string.IsNullOrEmpty(req.DataSource)) { throw new ArgumentNullException("DataSource", "静态1：N人像识别请求参数的必填项不允许为空"); }
                if (string.IsNullOrEmpty(req.TopPic)) { throw new ArgumentNullException("TopPic", "静态1：N人像识别请求参数的必填项不允许为空"); }
                if (string.IsNullOrEmpty(req.TimeOut)) { throw new ArgumentNullException("TimeOut", "静态1：N人像识别请求参数的必填项不允许为空"); }
                if (string.IsNullOrEmpty(req.UserID)) { throw new ArgumentNullException("UserID", "静态1：N人像识别请求参数的必填项不允许为空"); }
                if (string.IsNullOrEmpty(req.username)) { throw new ArgumentNullException("username", "静态1：N人像识别请求参数的必填项不允许为空"); }
                if (string.IsNullOrEmpty(req.source)) { throw new ArgumentNullException("source", "静态1：N人像识别请求参数的必填项不允许为空"); }
            }

            string respJson = SearchFaces(JsonHelper.SerializeObject(req));

            SearchFacesOneVsNResponse resp = JsonHelper.DeserializeJsonToObject<SearchFacesOneVsNResponse>(respJson);

            if (resp != null)
            {
                // An empty rtn is only logged with the raw reply; the response is still returned,
                // so callers must check rtn themselves.
                if (string.IsNullOrEmpty(resp.rtn))
                {
                    LogHelper.Logger.Error("解析静态1：N人像识别服务器返回的数据有问题，原始数据为" + respJson);
                }

                return resp;
            }
            else
            {
                // Reached when the reply is not JSON of the expected shape; the raw text is
                // carried in the message.
                throw new FormatException("解析静态1：N人像识别服务返回数据失败,respJson:" + respJson);
            }
        }

        /// <summary>
        /// 通过平台编号和参数生成请求并获取静态1：N的查询结果
        /// </summary>
        /// <param name="platformCode"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static SearchFacesOneVsNResponse SearchFaces(string platformCode, Entities.Entities.FaceRecognitionOneVsNParam param)
        {
            // platformCode becomes the request's PlatformID, and the result goes through the same
            // required-field checks as a hand-built request.
            return SearchFaces(ConvertToSearchFacesOneVsNRequestFromParam(param,platformCode));
        }

        #endregion
        #region 获取红名单人员详情


        /// <summary>
        /// 发送获取红名单人员详情的请求并返回回应
        /// </summary>
        /// <param name="reqJson"></param>
        /// <returns></returns>
        private static string GetRedListPersonInfo(string reqJson)
        {
            LogHelper.Logger.Debug("发送获取红名单人员详情的请求给服务器。。。请求为：" + reqJson);

            // Shares the transport choice and call counting of every other face-server request.
            string respJson = PostRequestJsonToFaceServer(RedListPersonInfoUrl, reqJson);

            LogHelper.Logger.Debug("收到服务器返回的1：N人像识别回应。");

            return respJson;
        }

        /// <summary>
        /// 获取红名单人员详情请求返回JSON对象
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public static GetRedListPersonInfoResponse GetRedListPersonInfo(GetRedListPersonInfoRequest req)
        {
            if (req == null)
            {
                throw new Exception("获取红名单人员详情的请求参数为空");
            }

            string respJson = GetRedListPersonInfo(JsonHelper.SerializeObject(req));

            // A null request throws before sending, and a reply that does not deserialize becomes
            // a FormatException with the raw text.
            GetRedListPersonInfoResponse resp = JsonHelper.DeserializeJsonToObject<GetRedListPersonInfoResponse>(respJson);

            if (resp != null)
            {
 
                return resp;
            }
            else
            {
                throw new FormatException("解析获取红名单人员详情服务返回数据失败,respJson:" + respJson);
            }
        }

        #endregion
        #region 比中确认
        /// <summary>
        /// Private string overload: logs the request and reply and returns the raw reply unparsed
        /// for the public overload to inspect.
        /// </summary>
        private static string IsConfirmOk(string reqJson)
        {
            LogHelper.Logger.Debug("发送人像比中确认的请求给服务器。。。请求为：" + reqJson);

            string respJson = PostRequestJsonToFaceServer(faceRecoConfirmUrl, reqJson);

            LogHelper.Logger.Debug("收到服务器返回的人像比中确认的回应。回应为：" + respJson);

            return respJson;
        }

        /// <summary>
        /// 人脸的确认请求的返回值解析
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static bool IsConfirmOk(FaceConfirmRequest para, ref string resultStr)
        {
            // Success is judged by substring search over the raw reply, not by parsing: the reply
            // must contain both "000" and "ok". Otherwise a reply containing "002" maps to the
            // parameter-error text and anything else to the backend-error text. The message goes
            // to resultStr and the bool to the return value.
            string confirmStr = IsConfirmOk(JsonHelper.SerializeObject(para));
            if (confirmStr.Contains(ResponseSucces)
                            && confirmStr.Contains("ok"))
            {
                resultStr = "比中成功！";
                return true;
            }
            else if (confirmStr.Contains("002"))
            {
                resultStr = "参数异常！";
                return false;
            }
            else
            {
                resultStr = "后台处理异常！";
                return false;
            }
        }
        #endregion

        #region 比中确认（新接口）
        /// <summary>
        /// Same logging and transport as IsConfirmOk, but posted to the newer confirm endpoint and
        /// parsed into a model instead of matched as text.
        /// </summary>
        private static string ConfirmMatching(string reqJson)
        {
            LogHelper.Logger.Debug("发送人像比中确认的请求给服务器。。。请求为：" + reqJson);

            string respJson = PostRequestJsonToFaceServer(faceRecoConfirmNewUrl, reqJson);

            LogHelper.Logger.Debug("收到服务器返回的人像比中确认的回应。回应为：" + respJson);

            return respJson;
        }

        /// <summary>
        /// 人脸的确认请求的返回值解析 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public static ConfirmMatchingResponse ConfirmMatching(ConfirmMatchingRequest req)
        {
            // There is no null check on req here. A reply that does not deserialize raises
            // PririBexServiceException with code "-1" and the raw reply.
            string respJson = ConfirmMatching(JsonHelper.SerializeObject(req));

            ConfirmMatchingResponse resp = JsonHelper.DeserializeJsonToObject<ConfirmMatchingResponse>(respJson);

            if (resp != null)
            {
                return resp;
            }
            else
            {
                throw new PririBexServiceException("-1",respJson);
            }
        }

        #endregion

        #region 单照片比对
        private static string CompareFacesOneVsOne(string reqJson)
        {
            // Unlike most endpoints, nothing is logged around this call.
            return PostRequestJsonToFaceServer(faceComparOneVsOneUrl, reqJson);
        }

        public static CompareFacesOneVsOneResponse CompareFacesOneVsOne(CompareFacesOneVsOneRequest request)
        {
            string respJson = CompareFacesOneVsOne(JsonHelper.SerializeObject(request));

            // A reply containing the text httpCode is not parsed. Instead a response is built with
            // rtn set to "-1," followed by the raw reply and a fixed timeout-or-error message, so
            // the caller gets a result rather than an exception.
            if (respJson.Contains("httpCode"))
            {
                return new CompareFacesOneVsOneResponse()
                {
                    rtn = "-1," + respJson,
                    message="失败（网络超时或异常）"
                };
            }
            else
            {
                // Any other reply is parsed normally; a null result throws
                // PririBexServiceException with code "-1", as in ConfirmMatching.
                CompareFacesOneVsOneResponse resp = JsonHelper.DeserializeJsonToObject<CompareFacesOneVsOneResponse>(respJson);

                if (resp != null)
                {
                    return resp;
                }
                else
                {
                    throw new PririBexServiceException("-1", respJson);
                }
            }
        }


        #endregion
    }
}
