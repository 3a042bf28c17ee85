using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Organization
{
    /// <summary>
    /// 创建或修改方案收藏机构请求参数
    /// </summary>
    public class CreateOrModifyOrganizationRequest : TrafficPoliceRequestBase
    {
        /// <summary>
        /// 构建拥有用户信息的请求实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public CreateOrModifyOrganizationRequest(UserInfo userInfo) : base(userInfo)
        {
        }
        /// <summary>
        /// 机构别名
        /// </summary>
        [JsonProperty("orgAliasName")]
        public string OrgAliasName { get; set; }
        /// <summary>
        /// 机构ID
        /// </summary>
        [JsonProperty("orgId")]
        public string OrgId { get; set; }
        /// <summary>
        /// 方案机构线索ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
