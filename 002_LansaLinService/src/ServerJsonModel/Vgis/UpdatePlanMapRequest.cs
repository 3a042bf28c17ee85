namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 修改方案地图请求
    /// </summary>
    class UpdatePlanMapRequest
    {
        /// <summary>
        /// 方案地图标识
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 方案组pkid
        /// </summary>
        public string groupId { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string imagePath { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int squenceno { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string comments { get; set; }

    }
}
