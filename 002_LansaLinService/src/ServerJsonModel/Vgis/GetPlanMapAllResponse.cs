using System.Collections.Generic;
using LansaLin.Entities.VGIS;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 方案地图请求响应
    /// </summary>
    class GetPlanMapAllResponse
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
        /// 查询结果
        /// </summary>
        public List<PlanMap> list { get; set; }
    }
}
