namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 根据ID请求
    /// </summary>
    class UserIdRequest
    {
        /// <summary>
        /// 创建者ID
        /// </summary>
        public string screatorid { get; set; }
    }

    /// <summary>
    /// 根据UserID请求
    /// </summary>
    class UserIdRequest2
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userid { get; set; }
    }
}
