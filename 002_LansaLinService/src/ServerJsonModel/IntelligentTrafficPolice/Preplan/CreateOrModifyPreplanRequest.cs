using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan
{
    /// <summary>
    /// 创建或修改执勤方案请求参数
    /// </summary>
    public class CreateOrModifyPreplanRequest : TrafficPoliceRequestBase
    {
        /// <summary>
        /// 构建拥有用户信息的请求实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public CreateOrModifyPreplanRequest(UserInfo userInfo) : base(userInfo)
        {
        }
        /// <summary>
        /// 方案ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 方案名称
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// 是否包含下级机构（1：是，0：否）
        /// </summary>
        [JsonProperty("isShoworg")]
        public int IsUnderOrg { get; set; }
        /// <summary>
        /// 方案类型ID
        /// </summary>
        [JsonProperty("planKindId")]
        public string PreplanTypeId { get; set; }
        /// <summary>
        /// 机构数字ID
        /// </summary>
        [JsonProperty("orgId")]
        public string OrgId { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        [JsonProperty("orgName")]
        public string OrgName { get; set; }
        /// <summary>
        /// 方案执勤点巡查切分画面数
        /// </summary>
        [JsonProperty("dividedNum")]
        public int CellsNum { get; set; }
        /// <summary>
        /// 方案执勤点巡查模式（1：逐个，2：批量）
        /// </summary>
        [JsonProperty("patrolMode")]
        public int PatrolMode { get; set; }
        /// <summary>
        /// 方案执勤点巡查时间间隔
        /// </summary>
        [JsonProperty("timeinterval")]
        public int PatrolInterval { get; set; }
        /// <summary>
        /// 方案有效期止
        /// </summary>
        [JsonProperty("effectEnd")]
        public DateTime EffectEnd { get; set; }
        /// <summary>
        /// 方案执勤点项列表
        /// </summary>
        [JsonProperty("cameras")]
        public List<CameraItem> Cameras { get; set; }
        /// <summary>
        /// 方案查看编辑授权项列表
        /// </summary>
        [JsonProperty("auths")]
        public List<AuthItem> Auths { get; set; }
    }
}
