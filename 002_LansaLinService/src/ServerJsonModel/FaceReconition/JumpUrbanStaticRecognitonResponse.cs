namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 获取静态人像识别地址接口返回数据
    /// </summary>
    public class JumpUrbanStaticRecognitonResponse:UrbanFaceServerUrlResponseBase
    {

    }
}
