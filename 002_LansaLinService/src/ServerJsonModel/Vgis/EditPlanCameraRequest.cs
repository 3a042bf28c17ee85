namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 修改方案摄像机请求
    /// </summary>
    class EditPlanCameraRequest
    {
        /// <summary>
        /// 0、update 1、add 2、delete （目前此案未用）
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 方案pkid
        /// </summary>
        public string planId { get; set; }

        /// <summary>
        /// 摄像机编码{摄像机全局编码}
        /// </summary>
        public string cameraid { get; set; }
        /// <summary>
        /// 摄像机在方案里的排序号
        /// </summary>
        public int squenceno { get; set; }

        /// <summary>
        /// 摄像方案关系表的id
        /// </summary>
        public string id { get; set; }
    }
}
