namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 修改方案请求
    /// </summary>
    class UpdatePlanRequest
    {
        /// <summary>
        /// 方案名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 创建者
        /// </summary>
        public string userid { get; set; }
        /// <summary>
        /// 方案中的顺序
        /// </summary>
        public int squenceno { get; set; }
        /// <summary>
        /// 方案标识
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 方案描述
        /// </summary>
        public string comments { get; set; }
    }
}
