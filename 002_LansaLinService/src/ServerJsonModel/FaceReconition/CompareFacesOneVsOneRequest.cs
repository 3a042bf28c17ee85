/*
 * Carries the two images, identity card number, platform id and user credentials as public fields
 * of a one-to-one face comparison request.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 1：1人脸识别请求
    /// </summary>
    public class CompareFacesOneVsOneRequest
    {
        public string comparImg;
        public string sourceImg;
        public string idcard;
        public string platformId;
        public string userID;
        public string password;
        public string username;
    }
}
