namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加方案地图组的请求
    /// </summary>
    class AddPlanMapGroupRequest
    {
        /// <summary>
        /// 方案地图组pkid
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 父ID
        /// </summary>
        public string parentid { get; set; }
        /// <summary>
        /// 创建者id
        /// </summary>
        public string screatorid { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int squenceno { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string comments { get; set; }
        /// <summary>
        /// 图片ID 
        /// </summary>
        public string picThumb { get; set; }
    }
}
