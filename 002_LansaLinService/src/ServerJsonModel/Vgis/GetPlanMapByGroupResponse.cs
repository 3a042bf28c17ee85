using System.Collections.Generic;
using Newtonsoft.Json;
using LansaLin.Entities.VGIS;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 组查询响应
    /// </summary>
    class GetPlanMapByGroupResponse
    {
        /// <summary>
        /// 查询结果信息：成功 ok ；其他错误信息。
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 查询结果状态码
        /// </summary>
        public string retCode { get; set; }

        /// <summary>
        /// 方案地图信息
        /// </summary>
        public List<PlanMap> listMap { get; set; }

        /// <summary>
        /// 方案地图组信息
        /// </summary>
        [JsonProperty("listGrop")]
        public List<PlanMapGroup> listGroup { get; set; }
    }
}
