namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// Minimal msg/retCode reply, for calls that return no data.
    /// </summary>
    class CommonResponse
    {
        /// <summary>
        /// 响应信息
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 状态码
        /// </summary>
        public string retCode { get; set; }
    }
}
