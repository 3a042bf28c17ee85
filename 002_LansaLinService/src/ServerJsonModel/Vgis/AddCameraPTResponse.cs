namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 添加摄像机的快速云台返回
    /// </summary>
    class AddCameraPTResponse
    {
        /// <summary>
        /// 创建结果信息：成功 ok ；其他错误信息。
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// retCode
        /// </summary>
        public string retCode { get; set; }


    }
}
