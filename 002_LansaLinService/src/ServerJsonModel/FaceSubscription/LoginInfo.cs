/*
 * Models the subscription login exchange. LoginInfo holds the team code, police number, password
 * and session id. LoginResult, the login reply, wraps a return code, uri, version and a LoginMsg
 * with a message and user code. JsonProperty attributes fix every key, so C# names may change
 * while the quoted JSON names must not.
 */
using Newtonsoft.Json;
using System;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// Credentials and the session id share this one type, so a single instance can carry both
    /// under the keys code, policeno, password and sessionid.
    /// </summary>
    public class LoginInfo
    {
        /// <summary>
        /// 警队编号
        /// </summary>
        [JsonProperty("code")]
        public string Code
        {
            set;
            get;
        }

        /// <summary>
        /// 警号
        /// </summary>
        [JsonProperty("policeno")]
        public string PoliceNo
        {
            set;
            get;
        }

        /// <summary>
        /// 密码
        /// </summary>
        [JsonProperty("password")]
        public string Password
        {
            set;
            get;
        }

        /// <summary>
        /// 会话ID（接收订阅信息推送服务后，返回的会话ID号）
        /// </summary>
        [JsonProperty("sessionid")]
        public string SessionId
        {
            set;
            get;
        }
    }

    /// <summary>
    /// 登录返回json
    /// </summary>
    public class LoginResult{
       
        /// <summary>
        /// 登录消息
        /// </summary>
        [JsonProperty("extend")]
        public LoginMsg Extend
        {
            // Extend stays null when the reply has no extend object, so check it before reading
            // Mess or Code.
            set;
            get;
        }

        /// <summary>
        /// 返回代码
        /// </summary>
        [JsonProperty("retCode")]
        public string RetCode
        {
            // RetCode is a string, so compare it as text rather than as a number.
            set;
            get;
        }

        /// <summary>
        /// 命令
        /// </summary>
        [JsonProperty("uri")]
        public string Uri
        {
            set;
            get;
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [JsonProperty("version")]
        public string Version
        {
            set;
            get;
        }
    }

    /// <summary>
    /// 登录消息体
    /// </summary>
    public class LoginMsg
    {
        /// <summary>
        /// 消息
        /// </summary>
        [JsonProperty("mess")]
        public string Mess
        {
            set;
            get;
        }

        /// <summary>
        /// 用户编码
        /// </summary>
        [JsonProperty("code")]
        public string Code
        {
            set;
            get;
        }

    }
}
