/*
 * Talks to a face-recognition HTTP/JSON service whose host and port come from client
 * configuration: it builds endpoint URLs, logs in for a token, and posts typed requests for face
 * cutting, 1:N and 1:1 recognition, dynamic search, the organization tree and control-task
 * management. Login state (user name and password, or session id) is kept in static properties, so
 * every caller in the process shares one session. Every endpoint call except the two token
 * requests goes through PostToUrbanFaceServer or its token-in-header variant. These wrappers put
 * the caller's token on the request. If the server reports an invalid token, they log in again
 * from the stored state, write the new token back through the ref parameter and resend once. Login
 * or LoginBySessionId has to run first, or that retry has nothing to log in with.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LansaLin.Service.Commons;
using LansaLin.Commons;
using LansaLin.Entities;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Service.ServerJsonModel.FaceReconition;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    //城市人像服务的Http接口实现
    public class UrbanFaceService
    {
        #region 常量定义

        /// <summary>
        /// "000" is the success code every response check in this class compares against; "200" is
        /// also accepted, but only by the two token requests.
        /// </summary>
        public const string Success_CODE = "000";
        public const string SuccessV2_CODE = "200";
        private const string NoFace_CODE = "002";
        /// <summary>
        /// "004" makes both post wrappers log in again and resend; "607" does so only in the
        /// token-in-header wrapper.
        /// </summary>
        private const string InvalidToken_CODE = "004";
        private const string InvalidTokenV2_CODE = "607";
        public const string NoAuth_CODE = "128";
        public const string NoAuthV2_CODE = "624";

        private static string FaceServer
        {
            get
            {
                return string.Format("http://{0}:{1}",
                    Entities.Entities.ClientConfig.Instance.Server_53_Ip, Entities.Entities.ClientConfig.Instance.Server_53_Port);
            }
        }

        /// <summary>
        /// 城市人像服务的抠图接口的URL
        /// </summary>
        private static string DetectFaceUrl
        {
            // Each endpoint property appends a fixed path to FaceServer and so follows the same
            // configuration.
            get { return FaceServer + "/facePlatform/faceRecog/cutFace"; }
        }

        /// <summary>
        /// 城市人像服务的获取Token接口的URL
        /// </summary>
        private static string GetTokenUrl
        {
            get { return FaceServer + "/facePlatform/v2/face/apiAuthorty"; }
        }

        /// <summary>
        /// 城市人像服务的其他模块跳转到综合布控-静态识别模块的URL
        /// </summary>
        private static string JumpUrbanStaticRecognitonUrl
        {
            get { return FaceServer + "/facePlatform/api/staticRecog"; }
        }

        /// <summary>
        /// 城市人像服务的其他模块跳转到综合布控-动态识别模块的URL
        /// </summary>
        private static string JumpUrbanDynamicRecognitonUrl
        {
            get { return FaceServer + "/facePlatform/api/dynamicRecog"; }
        }

        /// <summary>
        /// 城市人像服务的其他模块跳转到视图库-静态识别的URL
        /// </summary>
        private static string JumpUrbanRecognitonUrl
        {
            get { return FaceServer + "/facePlatform/api/faceSearch"; }
        }

        /// <summary>
        /// 城市人像服务的“获取城市人像配置信息接口”的URL
        /// </summary>
        private static string GetUrbanFaceConfigUrl
        {
            get { return FaceServer + "/facePlatform/faceRecog/getManufactor"; }
        }

        /// <summary>
        /// 城市人像服务的“上传图片接口”的URL
        /// </summary>
        private static string UploadImageUrl
        {
            get { return FaceServer + "/facePlatform/v2/face/uploadImage"; }
        }

        /// <summary>
        /// 城市人像服务的“1：N识别接口”的URL
        /// </summary>
        private static string RecognizeOneVsNUrl
        {
            get { return FaceServer + "/facePlatform/faceRecog/face1VN"; }
        }

        /// <summary>
        /// 城市人像服务的“确认接口”的URL
        /// </summary>
        private static string ConfirmeUrl
        {
            get { return FaceServer + "/facePlatform/faceRecog/newComfirm"; }
        }

        /// <summary>
        /// 城市人像服务的“1：1识别接口”的URL
        /// </summary>
        private static string RecognizeOneVsOneUrl
        {
            get { return FaceServer + "/facePlatform/faceRecog/face1V1"; }
        }

        /// <summary>
        /// “通过身份证查询图片”接口的URL
        /// </summary>
        private static string FindImageByIdCardUrl
        {
            get { return FaceServer + "/facePlatform/faceRecog/findImageByIdCard"; }
        }

        /// <summary>
        /// 动态客户端_搜索动态人像
        /// </summary>
        private static string DynamicPeopleSearchUrl
        {
            get { return FaceServer + "/facePlatform/faceDt/peopleSearch"; }
        }

        /// <summary>
        /// 动态客户端_大图搜索
        /// </summary>
        private static string BigImageSearchUrl
        {
            get { return FaceServer + "/facePlatform/faceDt/getBigImgInfo"; }
        }

        #endregion

        #region 机构树
        /// <summary>
        /// 城市人像服务的“获取机构树”的URL
        /// </summary>
        private static string GetEquipmentTreeUrl
        {
            get { return FaceServer + "/facePlatform/faceDt/getOrgTree"; }
        }
        #endregion

        #region 布控相关接口

        /// <summary>
        /// “查询布控任务”接口的URL
        /// </summary>
        private static string QueryControlTasksUrl
        {
            get { return FaceServer + "/facePlatform/task/searchInfo"; }
        }

        /// <summary>
        /// “根据ID获取布控任务详情”接口的URL
        /// </summary>
        private static string QueryControlTaskByIdUrl
        {
            get { return FaceServer + "/facePlatform/task/findTaskById"; }
        }

        /// <summary>
        /// “新建布控任务”接口的URL
        /// </summary>
        private static string CreateControlTaskUrl
        {
            get { return FaceServer + "/facePlatform/task/addTask"; }
        }

        /// <summary>
        /// “更新布控任务”接口的URL
        /// </summary>
        private static string UpdateControlTaskUrl
        {
            get { return FaceServer + "/facePlatform/task/editTask"; }
        }

        /// <summary>
        /// “删除布控任务”接口的URL
        /// </summary>
        private static string DeleteControlTaskUrl
        {
            get { return FaceServer + "/facePlatform/task/delTask"; }
        }

        /// <summary>
        /// “终止布控任务”接口的URL
        /// </summary>
        private static string StopControlTaskUrl
        {
            get { return FaceServer + "/facePlatform/task/stopTask"; }
        }

        #endregion

        #region 变量

        /// <summary>
        /// 上一次登录城市人像服务会话时使用的账号
        /// </summary>
        private static string LoginUserName { get; set; }

        /// <summary>
        /// 上一次登录城市人像服务的密码
        /// </summary>
        private static string LoginUserPassword { get; set; }

        /// <summary>
        /// 上一次登录城市人像服务会话时使用的sessionID
        /// </summary>
        public static string LoginUserSessionId { get; set; }

        #endregion

        #region 登录登出

        /// <summary>
        /// 根据账号密码登录城市人像服务，
        /// 返回令牌编号等信息
        /// </summary>
        /// <returns></returns>
        public static bool Login(string userName, string password, out UrbanTokenModel token)
        {
            // The credentials are stored before the token request, so they stay set even when the
            // login fails. Logout and LoginBySessionId clear them.
            LoginUserName = userName;
            LoginUserPassword = password;

            // GetUrbanToken returns null for every failure (no reply, unparsable reply, failure
            // code or empty token), so a non-empty token is the only success test needed.
            token = GetUrbanToken(userName, password);
            bool result = !string.IsNullOrEmpty(token?.token);
            if (!result)
            {
                LogHelper.Logger.Debug($@"用户({userName})登录城市人像服务失败!");
            }
            return result;
        }

        /// <summary>
        /// 根据SessionID登录城市人像服务
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static bool LoginBySessionId(string sessionId, out UrbanTokenModel token)
        {
            // The name and password are cleared before the session id is stored because Relogin
            // checks LoginUserName first; a leftover name would make it retry with the old
            // credentials instead of this session.
            LoginUserName = null;
            LoginUserPassword = null;
            LoginUserSessionId = sessionId;
            token = GetUrbanTokenBySessionId(sessionId);
            bool result = !string.IsNullOrEmpty(token?.token);
            if (!result)
            {
                LogHelper.Logger.Debug(@"登录城市人像服务失败!");
            }
            return result;
        }

        /// <summary>
        /// 保证对象已登录的情况下，可以调用该方法进行重新登录
        /// (这用于被动登录情况下，登录接口不好调用的情况)
        /// </summary>
        /// <returns></returns>
        private static bool Relogin(out UrbanTokenModel token)
        {
            // Credentials win over a session id. Logging in again through Login stores the same
            // name and password again, so the state stays unchanged.
            if (!string.IsNullOrEmpty(LoginUserName))
            {
                LogHelper.Logger.Debug("用户准备重新登录城市人像服务");
                return Login(LoginUserName, LoginUserPassword, out token);
            }

            //若尚未登录
            if (string.IsNullOrEmpty(LoginUserSessionId))
            {
                // Reached when neither login method has run or Logout has cleared the state; token
                // is set to null, so a post wrapper that calls this returns null.
                LogHelper.Logger.Error("城市人像服务尚未登录！");
                token = null;
                return false;
            }

            LogHelper.Logger.Debug("用户准备重新登录城市人像服务");
            // The stored session id is sent again; LoginBySessionId clears the (already empty)
            // credentials and keeps the session id, so later retries take this branch again.
            return LoginBySessionId(LoginUserSessionId, out token);
        }

        /// <summary>
        /// 登出
        /// </summary>
        public static void Logout()
        {
            // After this, Relogin fails at once, so any request that gets an invalid-token reply
            // returns null instead of being retried.
            LoginUserName = null;
            LoginUserPassword = null;
            LoginUserSessionId = null;
        }

        #endregion

        #region POST封装

        /// <summary>
        /// 通过Http方式向城市人像服务发送请求，并接受响应
        /// 若是服务返回的是Token不合法，则会重新登录尝试，并重发请求一次
        /// </summary>
        /// <typeparam name="TRequest">请求数据类型</typeparam>
        /// <typeparam name="TResponse">响应数据类型</typeparam>
        /// <param name="url">请求URL</param>
        /// <param name="req">请求数据</param>
        /// <param name="tokenModel">城市人像服务端的访问令牌</param>
        /// <returns></returns>
        private static TResponse PostToUrbanFaceServer<TRequest, TResponse>(
            string url, TRequest req, ref UrbanTokenModel tokenModel)
            where TRequest : UrbanFaceServerRequestBase
            where TResponse : UrbanFaceServerResponseBase
        {
            // A null tokenModel sends a null token; the request object is changed in place and
            // keeps the token after the call.
            req.token = tokenModel?.token;

            var resp = SimplePostToUrbanFaceServer<TRequest, TResponse>(url, req);
            // Only "004" triggers the retry; a null reply (no response or unparsable JSON) and any
            // other failure code go straight back to the caller for its own checks.
            if (resp?.code == InvalidToken_CODE)
            {
                //重新登录
                LogHelper.Logger.Error("Token已失效，尝试重新登录获取新的Token");
                // Relogin writes through the ref parameter, so the caller's token is replaced by
                // the new one; if the login fails it becomes null.
                if (Relogin(out tokenModel))
                {
                    req.token = tokenModel?.token;
                    // The resend happens once; its reply is returned as is, even if it again
                    // reports an invalid token.
                    return SimplePostToUrbanFaceServer<TRequest, TResponse>(url, req);
                }
                else
                {
                    LogHelper.Logger.Error("重新登录失败");
                    return null;
                }
            }
            return resp;
        }

        /// <summary>
        /// 通过Http方式向城市人像服务发送请求，并接受响应
        /// 但是不会主动重新登录获取Token，而是使用原有Token，若出Token异常，将继续返回Token异常的结果
        /// </summary>
        /// <typeparam name="TRequest">请求数据类型</typeparam>
        /// <typeparam name="TResponse">响应数据类型</typeparam>
        /// <param name="url">请求URL</param>
        /// <param name="req">请求数据</param>
        /// <returns></returns>
        private static TResponse SimplePostToUrbanFaceServer<TRequest, TResponse>(
            string url, TRequest req)
            where TRequest : UrbanFaceServerRequestBase
            where TResponse : UrbanFaceServerResponseBase
        {
            // The whole request, token field included, is serialized into the JSON body.
            string reqJson = JsonHelper.SerializeObject(req);
            //尝试获取返回值
            string respJson = HttpWebServerContext.HttpPostDownLoadString(url, reqJson);
            // An empty or null reply is not logged here; the caller sees the same null it gets for
            // a parse failure.
            if (string.IsNullOrEmpty(respJson))
            {
                return null;
            }
            //解析返回值
            TResponse resp = JsonHelper.DeserializeJsonToObject<TResponse>(respJson, true);
            if (resp == null)
            {
                LogHelper.Logger.Error("解析城市人像接口返回的数据失败！respJson=" + respJson);
            }
            return resp;
        }

        /// <summary>
        /// 以在Http头放置token代替在请求的 json 中设置token的方式调用城市人像服务接口
        /// </summary>
        /// <typeparam name="TRequest">请求数据类型</typeparam>
        /// <typeparam name="TResponse">响应数据类型</typeparam>
        /// <param name="url">请求URL</param>
        /// <param name="req">请求数据</param>
        /// <param name="tokenModel">城市人像服务端的访问令牌</param>
        /// <returns></returns>
        private static TResponse PostToUrbanFaceServerWithTokenInHead<TRequest, TResponse>(
            string url, TRequest req, ref UrbanTokenModel tokenModel)
            where TRequest : UrbanFaceServerRequestBase
            where TResponse : UrbanFaceServerResponseBaseV2
        {
            // The token is set on the request object as well as placed in the header, so it also
            // travels in the serialized body.
            req.token = tokenModel?.token;

            var resp = SimplePostToUrbanFaceServerWithTokenInHead<TRequest, TResponse>(url, req);
            // Unlike PostToUrbanFaceServer, both the old "004" and the newer "607" invalid-token
            // codes start the relogin and single resend.
            if (resp?.code == InvalidToken_CODE || resp?.code == InvalidTokenV2_CODE)
            {
                //重新登录
                LogHelper.Logger.Error("Token已失效，尝试重新登录获取新的Token");
                if (Relogin(out tokenModel))
                {
                    req.token = tokenModel?.token;
                    return SimplePostToUrbanFaceServerWithTokenInHead<TRequest, TResponse>(url, req);
                }
                else
                {
                    LogHelper.Logger.Error("重新登录失败");
                    return null;
                }
            }
            return resp;
        }

        /// <summary>
        /// 以在Http头放置token代替在请求的 json 中设置token的方式调用城市人像服务接口
        /// </summary>
        /// <typeparam name="TRequest">请求数据类型</typeparam>
        /// <typeparam name="TResponse">响应数据类型</typeparam>
        /// <param name="url">请求URL</param>
        /// <param name="req">请求数据</param>
        /// <returns></returns>
        private static TResponse SimplePostToUrbanFaceServerWithTokenInHead<TRequest, TResponse>(
            string url, TRequest req)
            where TRequest : UrbanFaceServerRequestBase
            where TResponse : UrbanFaceServerResponseBaseV2
        {
            // Serialized after req.token has been set, so the body still contains the token next
            // to the header.
            string reqJson = JsonHelper.SerializeObject(req);
            //尝试获取返回值
            var http_head = new Dictionary<string, string>
            {
                {"token", req.token}
            };
            // The header is named "token" and carries the same value as the body field.
            string respJson = HttpWebServerContext.HttpPostDownLoadString(url, reqJson, http_head);
            if (string.IsNullOrEmpty(respJson))
            {
                return null;
            }
            //解析返回值
            TResponse resp = JsonHelper.DeserializeJsonToObject<TResponse>(respJson, true);
            if (resp == null)
            {
                LogHelper.Logger.Error("解析城市人像接口返回的数据失败！respJson=" + respJson);
            }
            return resp;
        }

        #endregion

        #region 接口实现

        /// <summary>
        /// 通过Http发送请求给城市人像服务获取访问令牌
        /// </summary>
        /// <returns></returns>
        private static UrbanTokenModel GetUrbanTokenBySessionId(string sessionId)
        {

            // The anonymous object serializes to a body with only a sessionId field.
            var tokenReq = new { sessionId = sessionId };

            string reqJson = JsonHelper.SerializeObject(tokenReq);
            // Posts to the same GetTokenUrl as GetUrbanToken; only the body fields differ between
            // the two login paths.
            string respJson = HttpWebServerContext.HttpPostDownLoadString(GetTokenUrl, reqJson);

            if (string.IsNullOrEmpty(respJson))
            {
                LogHelper.Logger.Error(@"获取城市人像Token失败");
                return null;
            }

            UrbanFaceGetTokenResponse tokenResp = JsonHelper.DeserializeJsonToObject<UrbanFaceGetTokenResponse>(respJson, true);
            if (tokenResp == null)
            {
                LogHelper.Logger.Error(@"城市人像获取Token解析失败！respJson:" + respJson);
                return null;
            }

            //请求失败返回
            if (tokenResp.code != Success_CODE && tokenResp.code != SuccessV2_CODE)
            {
                LogHelper.Logger.Error("城市人像获取Token返回失败！原因：" + tokenResp.message + ";code=" + tokenResp.code);
                return null;
            }

            // A success code with an empty token is treated as a failure, which lets Login and
            // LoginBySessionId rely on a non-null result always having a token.
            if (string.IsNullOrEmpty(tokenResp.token))
            {
                LogHelper.Logger.Error("城市人像获取Token接口返回成功，但获取的Token值为空！");
                return null;
            }
            LogHelper.Logger.Debug("城市人像获取Token成功");

            // Only token and expires are copied into the model that callers hold and pass back by
            // ref.
            return new UrbanTokenModel
            {
                token = tokenResp.token,
                expires = tokenResp.expires
            };

        }
        /// <summary>
        /// 通过Http发送请求给城市人像服务获取访问令牌
        /// </summary>
        /// <returns></returns>
        private static UrbanTokenModel GetUrbanToken(string userName, string passWord)
        {

            // Same steps and checks as GetUrbanTokenBySessionId, but the body carries the userName
            // and passWord fields, with the password sent as plain JSON text.
            var tokenReq = new { userName = userName, passWord = passWord };

            string reqJson = JsonHelper.SerializeObject(tokenReq);
            string respJson = HttpWebServerContext.HttpPostDownLoadString(GetTokenUrl, reqJson);

            if (string.IsNullOrEmpty(respJson))
            {
                LogHelper.Logger.Error(@"获取城市人像Token失败");
                return null;
            }

            UrbanFaceGetTokenResponse tokenResp = JsonHelper.DeserializeJsonToObject<UrbanFaceGetTokenResponse>(respJson, true);
            if (tokenResp == null)
            {
                LogHelper.Logger.Error(@"城市人像获取Token解析失败！respJson:" + respJson);
                return null;
            }

            //请求失败返回
            if (tokenResp.code != Success_CODE && tokenResp.code != SuccessV2_CODE)
            {
                LogHelper.Logger.Error("城市人像获取Token返回失败！原因：" + tokenResp.message + ";code=" + tokenResp.code);
                return null;
            }

            if (string.IsNullOrEmpty(tokenResp.token))
            {
                LogHelper.Logger.Error("城市人像获取Token接口返回成功，但获取的Token值为空！");
                return null;
            }
            LogHelper.Logger.Debug("城市人像获取Token成功");

            return new UrbanTokenModel
            {
                token = tokenResp.token,
                expires = tokenResp.expires
            };

        }
        /// <summary>
        /// 通过Http发送请求给城市人像服务进行抠脸。
        /// </summary>
        /// <param name="path">待处理的图片文件路径</param>
        /// <param name="tokenModel">访问令牌</param>
        /// <returns>返回抠脸后的脸部图片文件路径列表。若抠脸失败将返回null</returns>
        public static List<string> DetectFaces(string path, ref UrbanTokenModel tokenModel)
        {
            //获取图片内容的Base64编码值
            byte[] rawData = File.ReadAllBytes(path);
            // The image file is read whole and sent as base64; a missing or unreadable path throws
            // from File.ReadAllBytes before any request is made, since nothing here catches it.
            UrbanFaceDetectRequest detectReq = new UrbanFaceDetectRequest
            {
                base64 = System.Convert.ToBase64String(rawData),
            };

            //设置Token、请求参数并发送请求
            UrbanFaceDetectResponse detectResp = PostToUrbanFaceServer<UrbanFaceDetectRequest, UrbanFaceDetectResponse>(DetectFaceUrl, detectReq, ref tokenModel);
            // Null stands for no reply, an unparsable reply, or a failed relogin after an invalid
            // token.
            if (detectResp == null)
            {
                LogHelper.Logger.Error(@"城市人像抠脸失败！");
                return null;
            }
            //抠图失败返回
            if (detectResp.code != Success_CODE)
            {
                // Only "000" counts as success for face cutting; the "200" accepted for tokens is
                // rejected here.
                LogHelper.Logger.Error("城市人像抠脸返回失败！原因：" + detectResp.msg + ";code=" + detectResp.code);
                return null;
            }
            LogHelper.Logger.Debug("城市人像抠脸成功！");

            // Each entry of faceList is a base64 face image that is decoded and written to its own
            // new temp file, and the returned list holds those paths in the same order. A null
            // faceList returns null even on success, an empty one returns an empty list, and this
            // method never deletes the files.
            List<string> faceList = detectResp.faceList;
            return faceList?.Select(faceModel =>
            {
                // Convert.FromBase64String throws FormatException on invalid base64, which ends
                // the whole Select and leaves any files written so far.
                byte[] rawMatData = System.Convert.FromBase64String(faceModel);
                // GetTempFileName already creates an empty file; FileMode.Create overwrites it
                // with the decoded bytes.
                string fileName = Path.GetTempFileName();
                using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    fileStream.Write(rawMatData, 0, rawMatData.Length);
                }
                return fileName;
            }).ToList();
        }
        /// <summary>
        /// 其他模块跳转到综合布控-静态识别模块
        /// </summary>
        /// <param name="req"></param>
        /// <param name="urbanTokenModel"></param>
        /// <returns></returns>
        public static JumpUrbanStaticRecognitonResponse JumpUrbanStaticRecgnition(
            JumpUrbanStaticRecognitonRequest req,
            ref UrbanTokenModel urbanTokenModel)
        {
            // The response is returned without checking its code, so the caller has to test code
            // itself and also handle null.
            return PostToUrbanFaceServer<JumpUrbanStaticRecognitonRequest, JumpUrbanStaticRecognitonResponse>(JumpUrbanStaticRecognitonUrl, req, ref urbanTokenModel);
        }

        /// <summary>
        /// 其他模块跳转到综合布控-动态识别模块
        /// </summary>
        /// <param name="req"></param>
        /// <param name="urbanTokenModel"></param>
        /// <returns></returns>
        public static JumpUrbanDynamicRecognitonResponse JumpUrbanDynamicRecognition(
           JumpUrbanDynamicRecognitonRequest req,
           ref UrbanTokenModel urbanTokenModel)
        {
            // Same unchecked pass-through as the static-recognition jump, posted to the
            // dynamic-recognition path.
            return PostToUrbanFaceServer<JumpUrbanDynamicRecognitonRequest, JumpUrbanDynamicRecognitonResponse>(JumpUrbanDynamicRecognitonUrl, req, ref urbanTokenModel);
        }

        /// <summary>
        /// 其他模块跳转到视图库-静态识别模块
        /// </summary>
        /// <param name="req"></param>
        /// <param name="urbanTokenModel"></param>
        /// <returns></returns>
        public static JumpUrbanRecognitonResponse JumpUrbanRecognition(
          JumpUrbanRecognitonRequest req,
          ref UrbanTokenModel urbanTokenModel)
        {
            return PostToUrbanFaceServer<JumpUrbanRecognitonRequest, JumpUrbanRecognitonResponse>(JumpUrbanRecognitonUrl, req, ref urbanTokenModel);
        }


        /// <summary>
        /// 获取城市人像配置信息接口
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceGetConfigResponse GetUrbanFaceConfig(UrbanFaceServerRequestBase req, ref UrbanTokenModel token)
        {
            // The request is typed as the base class because this call needs nothing beyond the
            // token the wrapper fills in.
            return PostToUrbanFaceServer<UrbanFaceServerRequestBase, UrbanFaceGetConfigResponse>(GetUrbanFaceConfigUrl, req, ref token);
        }
        /// <summary>
        /// 上传图片接口
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceUploadImageResponse UploadImage(UrbanFaceUploadImageRequest req, ref UrbanTokenModel token)
        {
            // This is the only call in the class that uses the token-in-header wrapper, so it
            // alone also retries on "607".
            return PostToUrbanFaceServerWithTokenInHead<UrbanFaceUploadImageRequest, UrbanFaceUploadImageResponse>(UploadImageUrl, req, ref token);
        }

        /// <summary>
        /// 一对多识别
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceRecognizeOneVsNResponse RecognizeOneVsN(UrbanFaceRecognizeOneVsNRequest req, ref UrbanTokenModel token)
        {
            // The caller gets the raw response and must check code and null itself; the same holds
            // for Confirm, RecognizeOneVsOne and FindImageByIdCard below.
            return PostToUrbanFaceServer<UrbanFaceRecognizeOneVsNRequest, UrbanFaceRecognizeOneVsNResponse>(RecognizeOneVsNUrl, req, ref token);
        }

        /// <summary>
        /// 确认接口
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceServerResponseBase Confirm(UrbanFaceConfirmRequest req, ref UrbanTokenModel token)
        {
            return PostToUrbanFaceServer<UrbanFaceConfirmRequest, UrbanFaceServerResponseBase>(ConfirmeUrl, req, ref token);
        }

        /// <summary>
        /// 一对一识别
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceRecognizeOneVsOneResponse RecognizeOneVsOne(UrbanFaceRecognizeOneVsOneRequest req, ref UrbanTokenModel token)
        {
            return PostToUrbanFaceServer<UrbanFaceRecognizeOneVsOneRequest, UrbanFaceRecognizeOneVsOneResponse>(RecognizeOneVsOneUrl, req, ref token);
        }


        /// <summary>
        /// 通过身份证查询图片
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceFindImageByIdCardResponse FindImageByIdCard(UrbanFaceFindImageByIdCardRequest req, ref UrbanTokenModel token)
        {
            return PostToUrbanFaceServer<UrbanFaceFindImageByIdCardRequest, UrbanFaceFindImageByIdCardResponse>(FindImageByIdCardUrl, req, ref token);
        }

        /// <summary>
        /// 动态客户端_搜索动态人像
        /// </summary>
        /// <param name="searchResquest"></param>
        /// <param name="tokenModel"></param>
        /// <returns></returns>
        public static PeopleSearchModel PeopleSearch(PeopleSearchResquest searchResquest, ref UrbanTokenModel tokenModel)
        {
            // Despite its name, base64Img must hold an image file path on entry; a null request or
            // a blank path is rejected before any file access.
            if (searchResquest == null || string.IsNullOrWhiteSpace(searchResquest.base64Img))
            {
                LogHelper.Logger.Error(@"搜索动态人像参数为空!");
                return null;
            }

            //获取图片内容的Base64编码值
            byte[] rawData = File.ReadAllBytes(searchResquest.base64Img);
            // The request is changed in place: after this, base64Img holds the encoded image
            // instead of the path, so passing the same object again would treat the base64 text as
            // a path.
            searchResquest.base64Img = System.Convert.ToBase64String(rawData);

            // Goes through the URL-taking overload, which adds the token-retry handling.
            PeopleSearchResponse serachResponse = PeopleSearch(DynamicPeopleSearchUrl, searchResquest, ref tokenModel);

            if (serachResponse == null)
            {
                LogHelper.Logger.Error(@"搜索动态人像失败！");
                return null;
            }
            //请求失败返回
            if (serachResponse.code != Success_CODE)
            {
                // Only "000" is treated as success; the server message and code are logged and
                // null is returned.
                LogHelper.Logger.Error("搜索动态人像返回失败！原因：" + serachResponse.msg + ";code=" + serachResponse.code);
                return null;
            }
            LogHelper.Logger.Debug("搜索动态人像成功！");
            // Only the result payload is returned; code and message are dropped once the checks
            // pass.
            return serachResponse.result;
        }
        /// <summary>
        /// 动态客户端_搜索动态人像
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="searchResquest"></param>
        /// <param name="tokenModel"></param>
        /// <returns></returns>
        public static PeopleSearchResponse PeopleSearch(string Path, PeopleSearchResquest searchResquest, ref UrbanTokenModel tokenModel)
        {
            // The URL is a parameter (named Path), so callers can point this search at another
            // endpoint while keeping the token retry.
            return PostToUrbanFaceServer<PeopleSearchResquest, PeopleSearchResponse>(Path, searchResquest, ref tokenModel);
        }

        /// <summary>
        /// 动态客户端_搜索大图
        /// </summary>
        /// <param name="imgGuid"></param>
        /// <param name="tokenModel"></param>
        /// <returns></returns>
        public static string BigImageSearch(string imgGuid, ref UrbanTokenModel tokenModel)
        {
            // A blank id is rejected before any request is sent.
            if (string.IsNullOrWhiteSpace(imgGuid))
            {
                LogHelper.Logger.Error(@"搜索大图参数为空!");
                return null;
            }

            BigImageSearchRequest request = new BigImageSearchRequest();
            request.imgGuid = imgGuid;

            // Calls the overload that takes the URL, passing the built-in big-image search
            // endpoint.
            BigImageSearchResponse serachResponse = BigImageSearch(BigImageSearchUrl, request, ref tokenModel);

            if (serachResponse == null)
            {
                LogHelper.Logger.Error(@"搜索大图失败！");
                return null;
            }
            //请求失败返回
            if (serachResponse.code != Success_CODE)
            {
                LogHelper.Logger.Error("搜索大图返回失败！原因：" + serachResponse.msg + ";code=" + serachResponse.code);
                return null;
            }
            LogHelper.Logger.Debug("搜索大图成功！");
            // The return value depends on result.type: for type 1 the img string is returned
            // unchanged, for any other type img is decoded from base64 and the path of a new temp
            // file holding those bytes is returned.
            if (serachResponse.result.type == 1)
            {
                return serachResponse.result.img;
            }
            else
            {
                byte[] rawMatData = System.Convert.FromBase64String(serachResponse.result.img);
                // Path here resolves to System.IO.Path; only the overload below has a parameter
                // with that name.
                string fileName = Path.GetTempFileName();
                using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    fileStream.Write(rawMatData, 0, rawMatData.Length);
                }

                // The temp file is not deleted here; whoever receives the path decides its
                // lifetime.
                return fileName;
            }
        }
        /// <summary>
        /// 动态客户端_搜索大图
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="request"></param>
        /// <param name="tokenModel"></param>
        /// <returns></returns>
        public static BigImageSearchResponse BigImageSearch(string Path, BigImageSearchRequest request, ref UrbanTokenModel tokenModel)
        {
            // Thin pass-through to the token-retry wrapper, with the URL supplied by the caller.
            return PostToUrbanFaceServer<BigImageSearchRequest, BigImageSearchResponse>(Path, request, ref tokenModel);
        }

        /// <summary>
        /// 动态客户端_搜索地址树
        /// </summary>
        /// <param name="tokenModel"></param>
        /// <returns></returns>
        public static List<EquipmentTreeModel> GetEquipmentTree(ref UrbanTokenModel tokenModel)
        {
            // The request is created with default values; the post wrapper adds the token.
            GetEquipmentTreeRequest request = new GetEquipmentTreeRequest();

            GetEquipmentTreeResponse serachResponse = GetEquipmentTree(GetEquipmentTreeUrl, request, ref tokenModel);

            if (serachResponse == null)
            {
                LogHelper.Logger.Error(@"搜索机构树失败！");
                return null;
            }
            //请求失败返回
            if (serachResponse.code != Success_CODE)
            {
                // Only "000" counts as success; any other code is logged with the message and
                // gives null.
                LogHelper.Logger.Error("搜索机构树返回失败！原因：" + serachResponse.msg + ";code=" + serachResponse.code);
                return null;
            }
            LogHelper.Logger.Debug("搜索机构树成功！");
            // Returns the data list of the reply, which may itself be null if the server sent
            // none.
            return serachResponse.data;
        }
        /// <summary>
        /// 动态客户端_搜索地址树
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="request"></param>
        /// <param name="tokenModel"></param>
        /// <returns></returns>
        public static GetEquipmentTreeResponse GetEquipmentTree(string Path, GetEquipmentTreeRequest request, ref UrbanTokenModel tokenModel)
        {
            // Same pass-through pattern as the other URL-taking overloads.
            return PostToUrbanFaceServer<GetEquipmentTreeRequest, GetEquipmentTreeResponse>(Path, request, ref tokenModel);
        }

        /// <summary>
        /// 查询布控任务
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceQueryControlTasksResponse QueryControlTasks(UrbanFaceQueryControlTasksRequest req, ref UrbanTokenModel token)
        {
            // The caller must check code and null on the returned response itself.
            return PostToUrbanFaceServer<UrbanFaceQueryControlTasksRequest, UrbanFaceQueryControlTasksResponse>(QueryControlTasksUrl, req, ref token);
        }
        /// <summary>
        /// 根据ID获取布控任务详情
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceQueryControlTaskByIdResponse QueryControlTaskById(UrbanFaceQueryControlTaskByIdRequest req, ref UrbanTokenModel token)
        {
            return PostToUrbanFaceServer<UrbanFaceQueryControlTaskByIdRequest, UrbanFaceQueryControlTaskByIdResponse>(QueryControlTaskByIdUrl, req, ref token);
        }
        /// <summary>
        /// 新建布控任务
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceServerResponseBase CreateControlTask(UrbanFaceCreateControlTaskRequest req, ref UrbanTokenModel token)
        {
            // Create, update, delete and stop return only the base response type, so the caller
            // reads success or failure from its code.
            return PostToUrbanFaceServer<UrbanFaceCreateControlTaskRequest, UrbanFaceServerResponseBase>(CreateControlTaskUrl, req, ref token);
        }
        /// <summary>
        /// 更新布控任务
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceServerResponseBase UpdateControlTask(UrbanFaceUpdateControlTaskRequest req, ref UrbanTokenModel token)
        {
            return PostToUrbanFaceServer<UrbanFaceUpdateControlTaskRequest, UrbanFaceServerResponseBase>(UpdateControlTaskUrl, req, ref token);
        }
        /// <summary>
        /// 删除布控任务
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceServerResponseBase DeleteControlTask(UrbanFaceDeleteControlTaskRequest req, ref UrbanTokenModel token)
        {
            return PostToUrbanFaceServer<UrbanFaceDeleteControlTaskRequest, UrbanFaceServerResponseBase>(DeleteControlTaskUrl, req, ref token);
        }
        /// <summary>
        /// 终止布控任务
        /// </summary>
        /// <param name="req"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static UrbanFaceServerResponseBase StopControlTask(UrbanFaceStopControlTaskRequest req, ref UrbanTokenModel token)
        {
            return PostToUrbanFaceServer<UrbanFaceStopControlTaskRequest, UrbanFaceServerResponseBase>(StopControlTaskUrl, req, ref token);
        }

        #endregion
    }
}
