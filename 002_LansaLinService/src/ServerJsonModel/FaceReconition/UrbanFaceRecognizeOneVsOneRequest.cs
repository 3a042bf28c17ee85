/*
 * One-to-one urban face request that carries the source and comparison images alongside the
 * inherited token.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 1:1接口请求json
    /// </summary>
    public class UrbanFaceRecognizeOneVsOneRequest:UrbanFaceServerRequestBase
    {
        public string sourceImg;
        public string comparImg;
    }
}
