/*
 * Holds a subscription library's name and code, bound to the keys name and code; both stay strings
 * even when the code looks numeric.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 订阅库信息
    /// </summary>
    public class SubLibInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("name")]
        public string Name
        {
            set;
            get;
        }

        /// <summary>
        /// 编码
        /// </summary>
        [JsonProperty("code")]
        public string Code
        {
            set;
            get;
        }
    }
}
