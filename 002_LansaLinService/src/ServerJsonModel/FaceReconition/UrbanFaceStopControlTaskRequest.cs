namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 停止布控任务请求json
    /// </summary>
    public class UrbanFaceStopControlTaskRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 任务id
        /// </summary>
        public string ids;
    }
}
