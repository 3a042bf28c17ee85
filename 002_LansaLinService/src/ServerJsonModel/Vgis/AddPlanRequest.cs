using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加方案请求
    /// </summary>
    class AddPlanRequest
    {

        /// <summary>
        /// 方案信息列表
        /// </summary>
        public List<PlanItem> list { get; set; }
    }
    /// <summary>
    /// 方案信息
    /// </summary>
    class PlanItem
    {
        /// <summary>
        /// 方案pkid，不需要传入，后台自动生成
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 方案名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 创建者
        /// </summary>
        public string userid { get; set; }

        /// <summary>
        /// 方案描述
        /// </summary>
        public string comments { get; set; }

        /// <summary>
        /// 方案中的顺序
        /// </summary>
        public int squenceno { get; set; }

        /// <summary>
        /// 摄像机列表
        /// </summary>
        public List<PlanCameraItem> cameraList { get; set; }
    }

    /// <summary>
    /// 方案摄像机
    /// </summary>
    class PlanCameraItem
    {

        /// <summary>
        /// cameraid{摄像机全局编码}
        /// </summary>
        public string cameraid { get; set; }

        /// <summary>
        /// 方案中的顺序
        /// </summary>
        public int squenceno { get; set; }
    }

}
