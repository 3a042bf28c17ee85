namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加方案地图请求
    /// </summary>
    class AddPlanMapRequest
    {
        /// <summary>
        /// 地图名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 方案组pkid
        /// </summary>
        public string groupId { get; set; }
        /// <summary>
        /// 服务器上存放的背景图的路径
        /// </summary>
        public string imagePath { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int squenceno { get; set; }
        /// <summary>
        /// 创建者
        /// </summary>
        public string screatorid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string comments { get; set; }

    }
}
