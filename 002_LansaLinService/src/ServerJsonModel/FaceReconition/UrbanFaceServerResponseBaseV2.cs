/*
 * Variant reply base whose text field is named message instead of msg.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 城区接口返回客户端json基类2
    /// </summary>
    public class UrbanFaceServerResponseBaseV2
    {
        public string code;
        public string message;
    }
}
