namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 修改方案摄像机响应
    /// </summary>
    class EditPlanCameraResponse
    {
        /// <summary>
        /// msg
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// Status code, kept as a string.
        /// </summary>
        public string retCode { get; set; }
        /// <summary>
        /// 摄像方案关系表的id
        /// </summary>
        public string id { get; set; }
    }
}
