/*
 * One organization entry from the traffic-police service, bound to lower-camel JSON keys, with a
 * conversion into the OrganizationInfo entity. Each property is a plain string and nothing is
 * validated, so missing keys leave nulls that pass straight into the converted object.
 */
using Newtonsoft.Json;
using LansaLin.Entities.TrafficPolice;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Organization
{
    /// <summary>
    /// 方案机构项
    /// </summary>
    public class OrganizationItem
    {
        /// <summary>
        /// 机构线索ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 机构别名
        /// </summary>
        [JsonProperty("orgAliasName")]
        public string OrgAliasName { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        [JsonProperty("orgName")]
        public string OrgName { get; set; }
        /// <summary>
        /// 机构ID
        /// </summary>
        [JsonProperty("orgId")]
        public string OrgId { get; set; }

        /// <summary>
        /// 将机构项转换为近实时会话端方案机构项
        /// </summary>
        /// <returns>近实时会话端方案机构项</returns>
        public OrganizationInfo ToOrganizationInfo()
        {
            // The new object's OrgName takes OrgAliasName, and the item's own OrgName is not
            // copied. The sequence number is left for the caller; GetOrganizationList sets it.
            return new OrganizationInfo
            {
                Id = this.Id,
                OrgId = this.OrgId,
                OrgName = this.OrgAliasName
            };
        }
    }
}
