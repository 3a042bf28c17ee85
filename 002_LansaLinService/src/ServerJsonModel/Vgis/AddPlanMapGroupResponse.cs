namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加方案地图组响应
    /// </summary>
    class AddPlanMapGroupResponse
    {
        /// <summary>
        /// 创建结果信息：成功 ok ；其他错误信息。
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 创建成功的地图组标识
        /// </summary>
        public string groupid { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public string retCode { get; set; }
    }
}
