namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 地图组请求
    /// </summary>
    class GetPlanMapByGroupRequest
    {
        /// <summary>
        /// 查询者ID
        /// </summary>
        public string screatorid { get; set; }
        /// <summary>
        /// 地图组ID
        /// </summary>
        public string groupid { get; set; }
    }
}
