/*
 * Holds a one-to-one comparison reply: return code, message and score, each kept as a string.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 1：1人脸识别请求返回数据
    /// </summary>
    public class CompareFacesOneVsOneResponse
    {
        public string rtn;
        public string message;
        public string score;
    }
}
