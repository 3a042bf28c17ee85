using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan
{
    /// <summary>
    /// 删除执勤方案请求参数
    /// </summary>
    public class DeletePreplanRequest : TrafficPoliceRequestBase
    {
        /// <summary>
        /// 构建拥有用户信息的请求实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public DeletePreplanRequest(UserInfo userInfo) : base(userInfo)
        {
        }
        /// <summary>
        /// 方案ID
        /// </summary>
        [JsonProperty("planId")]
        public string Id { get; set; }
    }
}
