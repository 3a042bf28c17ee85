using Newtonsoft.Json;
using LansaLin.Entities.TrafficPolice;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan
{
    /// <summary>
    /// 执勤方案查看或编辑授权项
    /// </summary>
    public class AuthItem
    {
        /// <summary>
        /// 授权代码
        /// </summary>
        [JsonProperty("authCode")]
        public string AuthCode { get; set; }

        /// <summary>
        /// 授权机构名称
        /// </summary>
        [JsonProperty("orgName")]
        public string OrgName { get; set; }

        /// <summary>
        /// 授权机构ID
        /// </summary>
        [JsonProperty("authId")]
        public string OrgId { get; set; }
        /// <summary>
        /// 执勤方案查看或编辑授权项浅拷贝
        /// </summary>
        /// <returns>
        /// 执勤方案查看或编辑授权项拷贝副本
        /// </returns>
        public AuthItem ShallowCopy()
        {
            // MemberwiseClone copies the three string references; strings are immutable, so the
            // copy can be edited freely without touching the original.
            return this.MemberwiseClone() as AuthItem;
        }
    }
}
