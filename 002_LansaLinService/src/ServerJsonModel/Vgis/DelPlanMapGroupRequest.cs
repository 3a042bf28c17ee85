namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 删除地图组的请求
    /// </summary>
    class DelPlanMapGroupRequest
    {
        /// <summary>
        /// 方案地图组标识
        /// </summary>
        public string groupid { get; set; }
        /// <summary>
        /// 创建者ID
        /// </summary>
        public string screatorid { get; set; }
    }
}
