using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Organization
{
    /// <summary>
    /// 删除方案收藏机构请求参数
    /// </summary>
    public class DeleteOrganizationRequest : TrafficPoliceRequestBase
    {
        /// <summary>
        /// 构建拥有用户信息的请求实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public DeleteOrganizationRequest(UserInfo userInfo) : base(userInfo)
        {
        }
        /// <summary>
        /// 机构ID
        /// </summary>
        [JsonProperty("orgId")]
        public string OrgId { get; set; }
    }
}
