namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 获取所有组请求
    /// </summary>
    class GetAllGroupsRequest
    {
        /// <summary>
        /// 查询者ID
        /// </summary>
        public string screatorid { get; set; }
        /// <summary>
        /// 查询地图组ID
        /// </summary>
        public string id { get; set; }
    }
}
