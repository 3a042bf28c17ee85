using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加方案响应
    /// </summary>
    class AddPlanResponse
    {
        /// <summary>
        /// 创建结果信息：成功 ok ；其他错误信息。
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 状态码
        /// </summary>
        public string retCode { get; set; }

        /// <summary>
        /// 方案信息
        /// </summary>
        public List<AddPlanResponseItem> list { get; set; }

    }
    /// <summary>
    /// 添加方案响应内容
    /// </summary>
    class AddPlanResponseItem
    {

        /// <summary>
        /// 方案pkid
        /// </summary>
        public string planId { get; set; }
        /// <summary>
        /// 被添加的摄像机，如果有重复的会报错
        /// </summary>
        public string cameraids { get; set; }
    }

}
