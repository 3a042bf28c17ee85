namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 删除方案地图的请求
    /// </summary>
    class DelPlanMapRequest
    {
        /// <summary>
        /// 地图标识
        /// </summary>
        public string mapid { get; set; }
        /// <summary>
        /// 方案创建者ID
        /// </summary>
        public string screatorid { get; set; }
    }
}
