/*
 * Base for urban face replies, supplying the code and msg strings.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 城区接口返回客户端json基类
    /// </summary>
    public class UrbanFaceServerResponseBase
    {
        public string code;
        public string msg;
    }
}
