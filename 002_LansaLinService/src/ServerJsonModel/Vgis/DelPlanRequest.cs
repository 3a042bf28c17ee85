namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 删除方案请求
    /// </summary>
    class DelPlanRequest
    {
        /// <summary>
        /// 方案pkid，多个方案之间用分号隔开
        /// </summary>
        public string planid { get; set; }
        /// <summary>
        /// 创建者id
        /// </summary>
        public string userid { get; set; }
    }
}
