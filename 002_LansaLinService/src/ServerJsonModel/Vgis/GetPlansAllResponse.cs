using System.Collections.Generic;
using LansaLin.Entities.VGIS;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 全部方案响应
    /// </summary>
    class GetPlansAllResponse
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
        /// 查询结果，无记录时返回页面大小的空记录
        /// </summary>
        public List<GetPlansResponseItem> list { get; set; }
    }

    /// <summary>
    /// 全部方案查询响应内容
    /// </summary>
    class GetPlansResponseItem
    {
        /// <summary>
        /// Ar方案信息
        /// </summary>
        public Plan arSPlan { get; set; }

        /// <summary>
        /// Cameras in the plan. The JSON key is "cameraids", although the items are PlanCamera
        /// objects.
        /// </summary>
        public List<PlanCamera> cameraids { get; set; }
    }
}
