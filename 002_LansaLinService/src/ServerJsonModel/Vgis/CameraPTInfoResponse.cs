using LansaLin.Entities.VGIS;

namespace LansaLin.Service.ServerJsonModel.Vgis
{
    /// <summary>
    /// 摄像机云台信息响应
    /// </summary>
    class CameraPTInfoResponse
    {
        /// <summary>
        /// msg
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// retCode
        /// </summary>
        public string retCode { get; set; }
        /// <summary>
        /// Camera PTZ payload. It is null when the response has no body key.
        /// </summary>
        public CameraPTInfo body { get; set; }
    }
}
