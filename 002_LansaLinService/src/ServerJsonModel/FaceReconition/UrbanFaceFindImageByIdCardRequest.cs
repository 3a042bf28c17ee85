/*
 * Looks up an image by identity card number and inherits the token field.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 根据身份证查询图片请求json
    /// </summary>
    public class UrbanFaceFindImageByIdCardRequest:UrbanFaceServerRequestBase
    {
        public string idcard;
    }
}
