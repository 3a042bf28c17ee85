namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 比对确认(新)返回json
    /// </summary>
    public class ConfirmMatchingResponse : FaceServerResponseBase
    {
    }
}
