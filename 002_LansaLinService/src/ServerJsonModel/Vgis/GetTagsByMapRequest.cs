namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 根据地图查询标签
    /// </summary>
    class GetTagsByMapRequest
    {
        /// <summary>
        /// 地图标识
        /// </summary>
        public string mapid { get; set; }

        /// <summary>
        /// 方案中的标识
        /// </summary>
        public string id { get; set; }
    }
}
