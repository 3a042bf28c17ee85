namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 修改方案地图组
    /// </summary>
    class UpdatePlanMapGroupRequest
    {
        /// <summary>
        /// 地图组标识
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int squenceno { get; set; }

        /// <summary>
        /// 父类标识
        /// </summary>
        public string parentid { get; set; }

        /// <summary>
        /// 创建者id
        /// </summary>
        public string screatorid { get; set; }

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
