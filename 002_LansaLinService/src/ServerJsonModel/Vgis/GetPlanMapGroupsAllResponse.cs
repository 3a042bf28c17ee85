using System.Collections.Generic;
using LansaLin.Entities.VGIS;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 方案地图所有组查询响应
    /// </summary>
    class GetPlanMapGroupsAllResponse
    {
        /// <summary>
        /// msg
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 查询结果状态码
        /// </summary>
        public string retCode { get; set; }

        /// <summary>
        /// 查询结果
        /// </summary>
        public List<PlanMapGroup> list { get; set; }
    }
}
