/*
 * Models a pushed subscription message. It is an envelope with uri and version, and its extend
 * object wraps, under the info key, the SubPersonInfo that describes the matched task and people.
 */
using Newtonsoft.Json;
using System;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 推荐订阅消息
    /// </summary>
    public class PubAlarmMsg
    {
        /// <summary>
        /// 扩展信息
        /// </summary>
        [JsonProperty("extend")]
        public ExtendInfo Extend
        {
            set;
            get;
        }

        /// <summary>
        /// 消息类型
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
    /// 推荐订阅扩展信息
    /// </summary>
    public class ExtendInfo
    {
        /// <summary>
        /// 推荐人员信息
        /// </summary>
        [JsonProperty("info")]
        public SubPersonInfo PersonInfo
        {
            // Extend and PersonInfo each stay null when their keys are missing, so reaching the
            // people list needs two null checks.
            set;
            get;
        }
    }
}
