/*
 * Base for urban face requests, giving every subclass a token string.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 城区接口请求客户端json基类
    /// </summary>
    public class UrbanFaceServerRequestBase
    {
        public string token;
    }
}
