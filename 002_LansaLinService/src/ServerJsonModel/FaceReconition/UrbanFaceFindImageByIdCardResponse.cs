/*
 * Adds the base64 image string to the inherited code and msg fields.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 根据身份证查询图片返回json
    /// </summary>
    public class UrbanFaceFindImageByIdCardResponse:UrbanFaceServerResponseBase
    {
        public string base64;
    }
}
