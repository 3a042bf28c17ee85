namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 城区服务端响应包含url的基类
    /// </summary>
    public class UrbanFaceServerUrlResponseBase:UrbanFaceServerResponseBase
    {
        /// <summary>
        /// 返回URL地址
        /// </summary>
        public string url;
    }
}
