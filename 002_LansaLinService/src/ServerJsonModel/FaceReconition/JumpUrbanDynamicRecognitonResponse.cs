namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 获取动态人像识别地址接口返回数据
    /// </summary>
    public class JumpUrbanDynamicRecognitonResponse:UrbanFaceServerUrlResponseBase
    {
    }
}
