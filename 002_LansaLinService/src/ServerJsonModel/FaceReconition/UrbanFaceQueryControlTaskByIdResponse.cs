namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 根据ID查询布控任务返回json
    /// </summary>
    public class UrbanFaceQueryControlTaskByIdResponse : UrbanFaceServerResultResponseBase<ControlTaskInfo> { }
}
