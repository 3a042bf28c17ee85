namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 删除标签请求
    /// </summary>
    class DelTagRequest
    {
        /// <summary>
        /// 标签pkid，多个标签之间用分号隔开
        /// </summary>
        public string tagids { get; set; }

        /// <summary>
        /// 创建者id
        /// </summary>
        public string screatorid { get; set; }
    }
}
