/*
 * Wraps the account service's HTTP endpoints for login, logout, password rules, user lookup and
 * code login, turning JSON replies into Userinfo objects, null or exceptions. Most calls post a
 * JSON string through HttpWebServerContext to an address taken from PririBexRequestUrl, whose
 * server choice is global, so the Set*ServerUri methods redirect every later call. Replies are
 * judged by RetCode, where only "000" passes. Methods differ in failure style: some throw, some
 * return null, and the Auth* methods return a Userinfo carrying a result code. WindowsServiceTools
 * separately pushes failed-send records to a local named pipe.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using LansaLin.Commons;
using LansaLin.Models.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using LansaLin.Service.ServerJsonModel.FaceReconition;

namespace LansaLin.Service
{
    /// <summary>
    /// 服务上下文
    /// </summary>
    public static class UserInfoServerContext
    {
        /// <summary>
        /// 用户登录退出
        /// </summary>
        /// <param name="id">用户Id</param>
        /// <param name="sessionId">sessionId</param>
        public static void UserLoginOut(string id, string sessionId)
        {
            // Logout is best effort: any failure in serializing or posting is swallowed and the
            // reply text is discarded, so the caller never learns whether the server accepted it.
            try
            {
                // Terminalid is fixed to "pc", so every logout sent from here reports the same
                // terminal type.
                string item = JsonHelper.SerializeObject(
                   new
                   {
                       Userid = id,
                       Terminalid = "pc",
                       SessionId = sessionId
                   });

                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.UserLoginOutRequestUri, item);
            }
            catch {
                //ignore
            }   
        }

        /// <summary>
        /// 用户登录退出
        /// </summary>
        /// <param name="id">用户Id</param>
        /// <param name="sessionId">sessionId</param>
        /// <param name="loginOutRequestUri">退出请求地址</param>
        public static void UserLoginOut(string id, string sessionId, string loginOutRequestUri)
        {
            // This builds the same body as the other overload but posts it to the caller's address
            // instead of the configured logout endpoint; failures are likewise swallowed.
            try
            {
                string item = JsonHelper.SerializeObject(
                   new
                   {
                       Userid = id,
                       Terminalid = "pc",
                       SessionId = sessionId
                   });

                HttpWebServerContext.HttpPostDownLoadString(loginOutRequestUri, item);
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="strRequestParameters">登录请求参数</param>
        /// <returns></returns>
        public static Entities.Userinfo UserLogin(string strRequestParameters)
        {
            // The configured login endpoint is used, so the result depends on which server was
            // last selected through PririBexRequestUrl.
            string strJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.UserLoginRequestUri, strRequestParameters);
            // An empty reply is treated as a failure before any parsing is tried.
            if (string.IsNullOrEmpty(strJson))
            {
                throw new Exception("用户登录:服务请求返回为空");
            }
            PririBexUserJsonModel data = JsonHelper.DeserializeJsonToObject<PririBexUserJsonModel>(strJson, true);

            // A reply that does not parse into the model is reported as a generic service failure.
            if (data == null)
            {
                throw new Exception("用户登录:3A服务请求失败.");
            }
            // The checks run from specific to general. "003" becomes LoginException, "009" becomes
            // ConnectionRefusedException, and any other code except "000" becomes
            // UsernameException, so callers can tell the cases apart by exception type.
            if (data.RetCode == "003")
            {
                throw new LoginException(data.Msg);
            }
            if (data.RetCode == "009")
            {
                throw new ConnectionRefusedException(data.Msg);
            }
            if (data.RetCode != "000")
            {
                // An empty or null Msg is replaced by a fixed fallback text, so the exception
                // message is never blank.
                throw new UsernameException(string.IsNullOrEmpty(data.Msg) ? "未知错误" : data.Msg);
            }
            // A success code with no user block yields null rather than an exception, so callers
            // must check for it.
            if (data.UserInfo != null)
            {
                Entities.Userinfo userInfo = new Entities.Userinfo();
                XHUserInfo xheyeUser = data.UserInfo;
                // Id is written twice: once to Userinfo.Id and once, through a cast, to the UserId
                // declared on XHBaseEntity. The cast reaches that member even if Userinfo hides it
                // with one of its own.
                userInfo.Id = xheyeUser.Id;
                ((Entities.XHBaseEntity)userInfo).UserId = xheyeUser.Id;
                userInfo.Loginname = xheyeUser.LoginName;
                userInfo.Nickname = xheyeUser.NickName;
                userInfo.Password = xheyeUser.Password;
                userInfo.Postname = xheyeUser.PostName;
                userInfo.SParentOrgId = xheyeUser.sparentorgid;
                userInfo.Institutionid = xheyeUser.InstitutionId;
                // The session id comes from the top level of the reply, not from the user block.
                userInfo.SessionId = data.SessionId;
                userInfo.Scode = xheyeUser.Scode;
                userInfo.Telephone = xheyeUser.Telephone;
                userInfo.LoginAuthenId = xheyeUser.LoginAuthenId;
                userInfo.UserIdentity = xheyeUser.UserIdentity;
                // A zero default split count is replaced by 4; for example, 0 becomes 4 while 9
                // stays 9.
                userInfo.Defaultdividednum = xheyeUser.DefaultDividedNum == 0 ? 4 : xheyeUser.DefaultDividedNum;
                userInfo.Play_Hd_Num = xheyeUser.Play_Hd_Num;
                userInfo.Policeno = xheyeUser.PoliceNo;
                userInfo.Dismsgstatus = xheyeUser.Dismsgstatus;
                userInfo.Mark = xheyeUser.Mark;
                userInfo.Userid_Int = xheyeUser.Userid_Int;
                userInfo.NetworkType = xheyeUser.NetworkType;
                return userInfo;
            }
            return null;
        }

        /// <summary>
        /// 认证登录
        /// </summary>
        /// <param name="strRequestParameters">请求参数</param>
        /// <returns></returns>
        public static Entities.Userinfo AuthUserLogin(string strRequestParameters)
        {
            // Unlike UserLogin, this variant reports most failures inside the returned object
            // instead of throwing, so it never returns null.
            string strJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AuthUserLoginRequestUri, strRequestParameters);

            Entities.Userinfo userInfo = new Entities.Userinfo();

            // An empty reply yields a Userinfo with LoginRefEnum set to Unknown and an error text,
            // leaving every user field unset.
            if (string.IsNullOrEmpty(strJson))
            {
                userInfo.LoginRefEnum = Models.Enum.LoginRefCodeEnum.Unknown;

                userInfo.LoginErrorMsg = "用户登录:服务请求返回为空.";

                return userInfo;
            }

            PririBexUserJsonModel data = JsonHelper.DeserializeJsonToObject<PririBexUserJsonModel>(strJson, true);

            if (data == null)
            {
                userInfo.LoginRefEnum = Models.Enum.LoginRefCodeEnum.Unknown;
                userInfo.LoginErrorMsg = "用户登录:3A服务请求失败.";
                return userInfo;
            }

            // Only "009" still throws, as ConnectionRefusedException; every other code, success or
            // not, is converted into LoginRefEnum for the caller to inspect.
            if (data.RetCode == "009")
            {
                throw new ConnectionRefusedException(data.Msg);
            }

            // StringConvertEnum decides how each RetCode maps, and Msg is copied even on success.
            userInfo.LoginRefEnum =
                Models.Enum.LoginRefCode.StringConvertEnum(data.RetCode);
            userInfo.LoginErrorMsg = data.Msg;

            // User fields are filled whenever the reply includes a user block, whatever the result
            // code.
            if (data.UserInfo != null)
            {
                XHUserInfo xheyeUser = data.UserInfo;
                userInfo.Id = xheyeUser.Id;
                ((Entities.XHBaseEntity)userInfo).UserId = xheyeUser.Id;
                userInfo.Loginname = xheyeUser.LoginName;
                userInfo.Nickname = xheyeUser.NickName;
                userInfo.Password = xheyeUser.Password;
                userInfo.Postname = xheyeUser.PostName;
                userInfo.SParentOrgId = xheyeUser.sparentorgid;
                userInfo.Institutionid = xheyeUser.InstitutionId;
                // Here the session id is read from the user block, whereas UserLogin reads it from
                // the top level of the reply.
                userInfo.SessionId = xheyeUser.SessionId;
                userInfo.Scode = xheyeUser.Scode;
                userInfo.Telephone = xheyeUser.Telephone;
                userInfo.LoginAuthenId = xheyeUser.LoginAuthenId;
                userInfo.UserIdentity = xheyeUser.UserIdentity;
                userInfo.Defaultdividednum = xheyeUser.DefaultDividedNum == 0 ? 4 : xheyeUser.DefaultDividedNum;
                userInfo.Play_Hd_Num = xheyeUser.Play_Hd_Num;
                userInfo.Policeno = xheyeUser.PoliceNo;
                userInfo.Dismsgstatus = xheyeUser.Dismsgstatus;
                userInfo.Mark = xheyeUser.Mark;
                userInfo.Userid_Int = xheyeUser.Userid_Int;
                userInfo.NetworkType = xheyeUser.NetworkType;
            }

            return userInfo;
        }

        public static Entities.Userinfo AuthLoginReconnect(string str)
        {
            // The argument is appended directly to the reconnect address and sent as a GET, so it
            // must already be in the form that URL expects, escaping included.
            string strJson = HttpWebServerContext.HttpGetDownLoadString(PririBexRequestUrl.AuthLoginReconnectUri + str);

            Entities.Userinfo userInfo = new Entities.Userinfo();

            if (string.IsNullOrEmpty(strJson))
            {
                userInfo.LoginRefEnum = Models.Enum.LoginRefCodeEnum.Unknown;

                userInfo.LoginErrorMsg = "用户登录:服务请求返回为空.";

                return userInfo;
            }

            // The reply is read as a generic model whose Data is a string.
            PririBexJsonDataBaseModel<string> data = JsonHelper.DeserializeJsonToObject<PririBexJsonDataBaseModel<string>>(strJson, true);

            if (data == null)
            {
                userInfo.LoginRefEnum = Models.Enum.LoginRefCodeEnum.Unknown;
                userInfo.LoginErrorMsg = "用户登录:3A服务请求失败.";
                return userInfo;
            }

            if (data.RetCode == "009")
            {
                throw new ConnectionRefusedException(data.Msg);
            }

            // Only the result code, message and session id are set; the returned Userinfo carries
            // no user details.
            userInfo.LoginRefEnum =
                Models.Enum.LoginRefCode.StringConvertEnum(data.RetCode);
            userInfo.LoginErrorMsg = data.Msg;
            // The reply's Data becomes the new session id.
            userInfo.SessionId = data.Data;

            return userInfo;
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="strRequestParameters">登录请求参数</param>
        /// <param name="serverUri">服务器地址</param>
        /// <returns></returns>
        public static Entities.Userinfo UserLogin(string strRequestParameters, string serverUri)
        {
            // This follows the same flow as the other UserLogin but against a caller-supplied
            // address, with fewer distinctions: "009" is not singled out, and any code other than
            // "000" or "003" throws a plain Exception.
            string strJson = HttpWebServerContext.HttpPostDownLoadString(serverUri, strRequestParameters);

            if (string.IsNullOrEmpty(strJson))
            {
                throw new Exception("用户登录:服务请求返回为空");
            }
            PririBexUserJsonModel data = JsonHelper.DeserializeJsonToObject<PririBexUserJsonModel>(strJson, true);

            if (data == null)
            {
                throw new Exception("用户登录:3A服务请求失败.");
            }
            if (data.RetCode == "003")
            {
                throw new LoginException(data.Msg);
            }
            if (data.RetCode != "000")
            {
                throw new Exception(string.IsNullOrEmpty(data.Msg) ? "未知错误" : data.Msg);
            }
            // This overload copies fewer fields: SParentOrgId, Userid_Int and NetworkType stay
            // unset.
            if (data.UserInfo != null)
            {
                Entities.Userinfo userInfo = new Entities.Userinfo();
                XHUserInfo xheyeUser = data.UserInfo;
                userInfo.Id = xheyeUser.Id;
                ((Entities.XHBaseEntity)userInfo).UserId = xheyeUser.Id;
                userInfo.Loginname = xheyeUser.LoginName;
                userInfo.Nickname = xheyeUser.NickName;
                userInfo.Password = xheyeUser.Password;
                userInfo.Postname = xheyeUser.PostName;
                userInfo.Institutionid = xheyeUser.InstitutionId;
                userInfo.SessionId = data.SessionId;
                userInfo.Scode = xheyeUser.Scode;
                userInfo.Telephone = xheyeUser.Telephone;
                userInfo.LoginAuthenId = xheyeUser.LoginAuthenId;
                userInfo.UserIdentity = xheyeUser.UserIdentity;
                userInfo.Defaultdividednum = xheyeUser.DefaultDividedNum == 0 ? 4 : xheyeUser.DefaultDividedNum;
                userInfo.Play_Hd_Num = xheyeUser.Play_Hd_Num;
                userInfo.Policeno = xheyeUser.PoliceNo;
                userInfo.Dismsgstatus = xheyeUser.Dismsgstatus;
                userInfo.Mark = xheyeUser.Mark;
                return userInfo;
            }
            return null;
        }

        //选择最佳的登录服务器
        private static void ChooseOptimumLoginServer()
        {

                // The default server is tried first and the spare only if that ping fails, each
                // with 1500 as the Ping argument. If both fail, an exception is thrown and the
                // previous selection is left in place.
                if (HttpWebServerContext.Ping(PririBexRequestUrl.DefaultServerIP, 1500))
                {
                    //默认服务器正常访问
                    PririBexRequestUrl.UseDefaultServerUri();
                    // The log runs after the switch, so GetHttpUri reports the address now in use.
                    LogHelper.Logger.Debug("使用默认服务器(" + PririBexRequestUrl.GetHttpUri() + ")登录");
                }
                else
                {
                    // No switch has happened in this branch, so the logged address is whatever was
                    // selected before.
                    LogHelper.Logger.Error("默认登录服务器(" + PririBexRequestUrl.GetHttpUri() + ")无法连接!");
                    //使用备用服务器访问
                    if (HttpWebServerContext.Ping(PririBexRequestUrl.SpareServerIP, 1500))
                    {
                        //备用服务器可以正常访问
                        PririBexRequestUrl.UseSpareServerUri();
                        LogHelper.Logger.Debug("使用备用服务器(" + PririBexRequestUrl.GetHttpUri() + ")登录");
                    }
                    else
                    {
                        LogHelper.Logger.Error("备用登录服务器(" + PririBexRequestUrl.GetHttpUri() + ")无法连接!");
                        throw new Exception("无法连接到登录服务器");
                    }
                }

        }

        /// <summary>
        /// 设置备用服务器地址
        /// </summary>
        public static void SetSpareServerUri(bool isPoliceNet = false)
        {
            // Switching address is global state: every later request built from PririBexRequestUrl
            // goes to the newly selected server.
            PririBexRequestUrl.UseSpareServerUri(isPoliceNet);
            LogHelper.Logger.Debug("使用备用服务器(" + PririBexRequestUrl.GetHttpUri() + ")登录");
        }


        /// <summary>
        /// 设置主用服务器地址
        /// </summary>
        public static void SetMainServerUri(bool isPoliceNet = false)
        {
            // isPoliceNet is passed through to PririBexRequestUrl, which decides what it changes;
            // the log line runs after the switch, so it shows the new address.
            PririBexRequestUrl.UseDefaultServerUri(isPoliceNet);
            LogHelper.Logger.Debug("使用默认服务器(" + PririBexRequestUrl.GetHttpUri() + ")登录");
        }

        /// <summary>
        /// 设置第二默认服务器地址
        /// </summary>
        public static void SetSecMainServerUri(bool isPoliceNet = false)
        {
            // Like the other setters, this changes global state for every later request, here
            // selecting the second default server.
            PririBexRequestUrl.UserSecDefaultServerUri(isPoliceNet);
            LogHelper.Logger.Debug("使用第二默认服务器(" + PririBexRequestUrl.GetHttpUri() + ")登录");
        }

        /// <summary>
        /// 设置密码
        /// </summary>
        /// <param name="strRequestParameters">用户密码请求参数</param>
        public static void UserModifyPassword(string strRequestParameters)
        {
            // Success is signalled only by returning without an exception; there is no return
            // value.
            string strJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.UserModifyPasswordUri, strRequestParameters);
            if (string.IsNullOrEmpty(strJson))
            {
                throw new Exception("用户登录:服务请求返回为空");
            }
            PririBexJsonBaseModel data = JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel>(strJson, true);

            if (data == null)
            {
                throw new Exception("用户登录:3A服务请求失败.");
            }
            // Any code other than "000" becomes a plain Exception carrying Msg or the fallback
            // text.
            if (data.RetCode != "000")
            {
                throw new Exception(string.IsNullOrEmpty(data.Msg) ? "未知错误" : data.Msg);
            }
        }

        /// <summary>
        /// 获取密码校验正则表达式
        /// </summary>
        public static T GetPasswordRegex<T>()
        {
            // The request body is empty. The caller's type argument T decides how the reply's Data
            // field is deserialized, so it must match the reply's shape.
            string strJson = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AuthGetPasswordRegexUri, "");
            if (string.IsNullOrEmpty(strJson))
            {
                throw new Exception("用户登录:服务请求返回为空");
            }
            PririBexJsonDataBaseModel<T> data = JsonHelper.DeserializeJsonToObject<PririBexJsonDataBaseModel<T>>(strJson, true);

            if (data == null)
            {
                throw new Exception("用户登录:3A服务请求失败.");
            }
            if (data.RetCode != "000")
            {
                throw new Exception(string.IsNullOrEmpty(data.Msg) ? "未知错误" : data.Msg);
            }

            return data.Data;
        }

        public static System.Collections.Generic.List<ShareUserModel> AsynFindUser(string userid, string id = "")
        {
            // Every failure, including an empty reply, an unparsable one, a null Result or an
            // exception from the HTTP call, is logged and turned into null, so callers must
            // null-check.
            try
            {
                // When no id is given, SendId is sent as an empty string.
                string sendString = JsonHelper.SerializeObject(
                    new
                    {
                        UserId = userid,
                        SendId = id
                    });

                // The address is built from the current server base plus AAAUriPrefix and a fixed
                // path, so it follows whichever server was last selected.
                string resultStr = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix+ "user/findUserAsyn.do", sendString);
                if (string.IsNullOrEmpty(resultStr))
                {
                    throw new Exception("AsynFindUser：服务请求返回为空");
                }
                PririBexJsonResultBaseModel data = JsonHelper.DeserializeJsonToObject<PririBexJsonResultBaseModel>(resultStr, true);
                if (data == null || data.Result == null)
                {
                    throw new Exception("AsynFindUser:服务请求返回为空");
                }
                return data.Result;
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error("AsynFindUser：服务请求返回为空", e);
                return null;
            }
        }

        public static System.Collections.Generic.List<ShareUserModel> AsynFindUserByIdOrKeyword(string userid, string id = "",string keyword="")
        {
            // This uses the same pattern as AsynFindUser with a different endpoint and an added
            // KeyWord; failures also end as a logged null.
            try
            {
                // Omitted id and keyword arguments are sent as empty strings, not left out.
                string sendString = JsonHelper.SerializeObject(
                    new
                    {
                        UserId = userid,
                        SendId = id,
                        KeyWord=keyword
                    });

                string resultStr = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "user/findUserByIdOrKeyword.do", sendString);
                if (string.IsNullOrEmpty(resultStr))
                {
                    throw new Exception("AsynFindUserByIdOrKeyword：服务请求返回为空");
                }
                PririBexJsonResultBaseModel data = JsonHelper.DeserializeJsonToObject<PririBexJsonResultBaseModel>(resultStr, true);
                if (data == null || data.Result == null)
                {
                    throw new Exception("AsynFindUserByIdOrKeyword:服务请求返回为空");
                }
                return data.Result;
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error("AsynFindUserByIdOrKeyword：服务请求返回为空", e);
                return null;
            }
        }

        /// <summary>
        /// 依据用户查询
        /// </summary>
        /// <param name="userid"></param>
        public static UserAndOrgInfo FindUserAndOrgInfoByUserId(string userid)
        {
            // The anonymous member takes the parameter's name, userid.
            string sendString = JsonHelper.SerializeObject(
                new
                {
                    userid
                });

            string resultStr = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.FindUserAndOrgInfoUri, sendString);
            if (string.IsNullOrEmpty(resultStr))
            {
                throw new Exception("FindUserAndOrgInfoByUserId：服务请求返回为空");
            }

            // This deserializes with JsonConvert directly rather than through JsonHelper and
            // treats a missing UserMap as failure; unlike the lookups above, errors propagate to
            // the caller.
            UserAndOrgInfo data = JsonConvert.DeserializeObject<UserAndOrgInfo>(resultStr);

            if (data == null || data.UserMap == null)
            {
                throw new Exception("FindUserAndOrgInfoByUserId:服务请求返回为空");
            }
            return data;
        }

        /// <summary>
        /// 获取用户登录二维码
        /// </summary>
        /// <returns></returns>
        public static Stream GetUserCodeLogin()
        {
            // An empty body is posted and the reply stream is handed back unchecked.
            return HttpWebServerContext.HttpPost(PririBexRequestUrl.GetUserLoginCode, string.Empty);
        }

        /// <summary>
        /// 用户二维码登录
        /// </summary>
        /// <param name="uuid">二维码唯一标识</param>
        /// <returns>登录结果</returns>
        public static bool UserCodeLogin(string uuid)
        {
            string requestParameter = new
            {
                key = "YOUR_API_KEY",
                userId = "9",
                terminalId = "203.0.113.10",
                userName = "demo_user",

            }.SerializeObject();

            string url = @"http://203.0.113.10:8082/AAA/xEye/user/userSweepTheYard.do?key=YOUR_API_KEY&userId=9&terminalId=203.0.113.10&userName=demo_user";

            string receiveString = HttpWebServerContext.HttpPostDownLoadString(url, string.Empty);
            return false;
        }

        public static Entities.Userinfo UserLoginByCode(string uuid)
        {
            // The body carries only uuid.
            string requestParameter = new
            {
                uuid
            }.SerializeObject();

            var strparameter = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.UserLoginByCode, requestParameter);

            // The reply is parsed without an empty check first, and a failed parse returns null
            // instead of throwing.
            PririBexUserJsonModel data = JsonHelper.DeserializeJsonToObject<PririBexUserJsonModel>(strparameter, true);
            if (data == null)
            {
                return null;
            }
            // "003" becomes LoginException, any other code except "000" a plain Exception, and
            // success without a user block returns null.
            if (data.RetCode == "003")
            {
                throw new LoginException(data.Msg);
            }
            if (data.RetCode != "000")
            {
                throw new Exception(string.IsNullOrEmpty(data.Msg) ? "未知错误" : data.Msg);
            }

            if (data.UserInfo != null)
            {
                Entities.Userinfo userInfo = new Entities.Userinfo();
                XHUserInfo xheyeUser = data.UserInfo;
                userInfo.Id = xheyeUser.Id;
                ((Entities.XHBaseEntity)userInfo).UserId = xheyeUser.Id;
                userInfo.Loginname = xheyeUser.LoginName;
                userInfo.Nickname = xheyeUser.NickName;
                userInfo.Password = xheyeUser.Password;
                userInfo.Postname = xheyeUser.PostName;
                userInfo.Institutionid = xheyeUser.InstitutionId;
                userInfo.SessionId = data.SessionId;
                userInfo.Scode = xheyeUser.Scode;
                userInfo.Telephone = xheyeUser.Telephone;
                userInfo.LoginAuthenId = xheyeUser.LoginAuthenId;
                userInfo.UserIdentity = xheyeUser.UserIdentity;
                userInfo.Defaultdividednum = xheyeUser.DefaultDividedNum == 0 ? 4 : xheyeUser.DefaultDividedNum;
                userInfo.Play_Hd_Num = xheyeUser.Play_Hd_Num;
                userInfo.Policeno = xheyeUser.PoliceNo;
                userInfo.Dismsgstatus = xheyeUser.Dismsgstatus;
                userInfo.Mark = xheyeUser.Mark;
                return userInfo;
            }
            return null;
        }

        public static Entities.Userinfo AuthorizeByCode(string uuid, string policeNumber = null)
        {
            // policeNumber is optional and is placed in the body alongside uuid.
            string requestParameter = new
            {
                uuid,
                policeNumber
            }.SerializeObject();

            var receiveString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AuthorizeByCode, requestParameter);
            // Every failure here is raised as LoginException: an empty reply, an unparsable reply,
            // and any code other than "000".
            if (string.IsNullOrEmpty(receiveString))
            {
                throw new LoginException("查询扫码授权结果为空或者网络异常");
            }

            PririBexUserJsonModel data = JsonHelper.DeserializeJsonToObject<PririBexUserJsonModel>(receiveString, true);
            if (data == null)
            {
                // The message includes the raw reply text, so whatever the server sent ends up in
                // the exception.
                throw new LoginException("解析服务端返回的查询扫码授权结果失败!strJson:" + receiveString);
            }
            if (data.RetCode == "000")
            {
                if (data.UserInfo != null)
                {
                    Entities.Userinfo userInfo = new Entities.Userinfo();
                    XHUserInfo xheyeUser = data.UserInfo;
                    userInfo.Id = xheyeUser.Id;
                    ((Entities.XHBaseEntity)userInfo).UserId = xheyeUser.Id;
                    userInfo.Loginname = xheyeUser.LoginName;
                    userInfo.Nickname = xheyeUser.NickName;
                    userInfo.Password = xheyeUser.Password;
                    userInfo.Postname = xheyeUser.PostName;
                    userInfo.Institutionid = xheyeUser.InstitutionId;
                    userInfo.SessionId = data.SessionId;
                    userInfo.Scode = xheyeUser.Scode;
                    userInfo.Telephone = xheyeUser.Telephone;
                    userInfo.LoginAuthenId = xheyeUser.LoginAuthenId;
                    userInfo.UserIdentity = xheyeUser.UserIdentity;
                    userInfo.Defaultdividednum = xheyeUser.DefaultDividedNum == 0 ? 4 : xheyeUser.DefaultDividedNum;
                    userInfo.Play_Hd_Num = xheyeUser.Play_Hd_Num;
                    userInfo.Policeno = xheyeUser.PoliceNo;
                    userInfo.Dismsgstatus = xheyeUser.Dismsgstatus;
                    userInfo.Mark = xheyeUser.Mark;
                    return userInfo;
                }
                // Success with no user block returns null instead of throwing.
                return null;
            }
            throw new LoginException(string.IsNullOrEmpty(data.Msg) ? "未知错误" : data.Msg);
        }

        #region 用户个性化服务

        /// <summary>
        /// Builds watermark placements from a JSON array: each object becomes one Userwatermark
        /// whose coordinates, offsets and size are decimals and whose AlignType is an int.
        /// </summary>
        public static System.Collections.Generic.List<LansaLin.Entities.Userwatermark> GetUserwatermark(string userId)
        {

            // Any exception during parsing makes the method return null rather than an empty list.
            try
            {

                // The placements are read from this fixed two-entry array.
                var str = @"[{""X1"": ""0.25"",""Constantx"": ""0"",""Y1"": ""0.25"",""Constanty"":""-80"",""Width"": ""180"",""Height"": ""50"",""AlignType"": ""0""}, {""X1"": ""0.75"",""Constantx"": ""0"",""Y1"": ""0.75"",""Constanty"":""-80"",""Width"": ""180"",""Height"": ""50"",""AlignType"": ""2""}]";

                Newtonsoft.Json.Linq.JArray jArray = Newtonsoft.Json.Linq.JArray.Parse(str);


                if (jArray == null)
                {
                    return new System.Collections.Generic.List<LansaLin.Entities.Userwatermark>();
                }

                System.Collections.Generic.List<LansaLin.Entities.Userwatermark> userWatermarks = new System.Collections.Generic.List<LansaLin.Entities.Userwatermark>();

                // Each array element must be an object; the cast in the foreach throws for any
                // other token type, and the catch turns that into null.
                foreach (Newtonsoft.Json.Linq.JObject jobj in jArray)
                {
                    // A missing key yields 0, and a present value is read as text and parsed, so
                    // "0.25" becomes 0.25m and "-80" becomes -80m. decimal.Parse follows the
                    // current culture, so under a comma-decimal culture "0.25" fails and the whole
                    // call returns null.
                    userWatermarks.Add(new Entities.Userwatermark()
                    {
                        CoordinateX = jobj["X1"] == null ? 0 : decimal.Parse(jobj["X1"].ToString()),
                        Constantx = jobj["Constantx"] == null ? 0 : decimal.Parse(jobj["Constantx"].ToString()),
                        CoordinateY = jobj["Y1"] == null ? 0 : decimal.Parse(jobj["Y1"].ToString()),
                        Constanty = jobj["Constanty"] == null ? 0 : decimal.Parse(jobj["Constanty"].ToString()),
                        Width = jobj["Width"] == null ? 0 : decimal.Parse(jobj["Width"].ToString()),
                        Height = jobj["Height"] == null ? 0 : decimal.Parse(jobj["Height"].ToString()),
                        AlignType = jobj["AlignType"] == null ? 0 : int.Parse(jobj["AlignType"].ToString()),
                    });
                }
                // The list holds one entry per array element, in array order.
                return userWatermarks;

            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Sends records of failed sends to another process over a named pipe through one shared
    /// client.
    /// </summary>
    public class WindowsServiceTools
    {
        //异步发送日志给守护进程
        public const string PIPE_NAME = "XHLogService";
        /// <summary>
        /// The client is set once in the static constructor and, being readonly, is never replaced
        /// afterwards.
        /// </summary>
        private static readonly LansaLin.Utilities.PipeIpc.NamedPipeClient<LansaLin.Utilities.Log> _LogClient;

        /// <summary>
        /// Runs once, before the first use of any static method here (constants do not trigger it).
        /// Handlers are attached before Start, and if this constructor throws, every later use of
        /// the class fails with TypeInitializationException.
        /// </summary>
        static WindowsServiceTools()
        {
            // The server name "." means the local machine, and the pipe name must match the one
            // the receiving process listens on.
            _LogClient =new LansaLin.Utilities.PipeIpc.NamedPipeClient<LansaLin.Utilities.Log>(PIPE_NAME, ".");
            _LogClient.ServerMessage += _LogClient_ServerMessage;
            _LogClient.Disconnected += _LogClient_Disconnected;
            _LogClient.Error += _LogClient_Error;
            _LogClient.Start();
        }

        static void _LogClient_Error(System.Exception exception)
        {
            AddLine("Error: " + exception);
        }

        static void _LogClient_Disconnected(LansaLin.Utilities.PipeIpc.NamedPipeConnection<LansaLin.Utilities.Log, LansaLin.Utilities.Log> connection)
        {
            AddLine("Disconnected from server");
        }

        /// <summary>
        /// A message from the pipe server is reduced to its SendData text before being passed on.
        /// </summary>
        static void _LogClient_ServerMessage(LansaLin.Utilities.PipeIpc.NamedPipeConnection<LansaLin.Utilities.Log, LansaLin.Utilities.Log> connection, LansaLin.Utilities.Log message)
        {
            AddLine("Server: " + message.SendData);
        }
        private static void AddLine(string msg)
        {
        }
        /// <summary>
        /// 发送未成功的日志，交给守护进程处理
        /// </summary>
        /// <param name="url">发送的url</param>
        /// <param name="sendData">发送的文件</param>
        public static void SenLog(string url, string sendData)
        {

            // Each record is marked IsSendSuccess = false and stamped with local time from
            // DateTime.Now, not UTC.
            _LogClient.PushMessage(new LansaLin.Utilities.Log()
            {
                IsSendSuccess = false,
                SendTime = System.DateTime.Now,
                Url = url,
                SendData = sendData
            });
        }


    }
}
