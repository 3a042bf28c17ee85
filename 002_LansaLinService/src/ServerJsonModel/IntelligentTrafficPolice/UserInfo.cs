using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        [JsonProperty("userId")]
        public string UserId { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        [JsonProperty("userName")]
        public string UserName { get; set; }
        /// <summary>
        /// 用户所属单位代码
        /// </summary>
        [JsonProperty("createUnitCode")]
        public string CreateUnitCode { get; set; }
        /// <summary>
        /// 用户所属单位名称
        /// </summary>
        [JsonProperty("createUnit")]
        public string CreateUnitName { get; set; }
    }
}
