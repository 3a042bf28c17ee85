namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加方案地图响应
    /// </summary>
    class AddPlanMapResponse
    {
        /// <summary>
        /// 创建结果信息：成功 ok ；其他错误信息。
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 创建成功的地图标识
        /// </summary>
        public string mapid { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public string retCode { get; set; }
    }
}
