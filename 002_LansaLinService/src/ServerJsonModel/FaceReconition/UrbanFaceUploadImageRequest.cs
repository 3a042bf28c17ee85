namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 上传图片到静态服务请求json
    /// </summary>
    public class UrbanFaceUploadImageRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 图片或视频文件 base64编码
        /// </summary>
        public string base64;
        /// <summary>
        /// 图片类型 （1 图片，2视频）
        /// </summary>
        public int type;
    }
}
