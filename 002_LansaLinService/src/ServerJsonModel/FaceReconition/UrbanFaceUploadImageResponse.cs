/*
 * Upload reply built on the V2 base, adding staticId to its code and message.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 上传图片到静态服务返回json
    /// </summary>
    public class UrbanFaceUploadImageResponse:UrbanFaceServerResponseBaseV2
    {
        public string staticId;
    }
}
