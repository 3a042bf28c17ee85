using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan
{
    /// <summary>
    /// 查询执勤方案请求参数
    /// </summary>
    public class QueryPreplanRequest : TrafficPoliceRequestBase
    {
        /// <summary>
        /// 构建拥有用户信息的请求实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public QueryPreplanRequest(UserInfo userInfo) : base(userInfo)
        {
        }
        /// <summary>
        /// 方案ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
