namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 删除布控任务请求json
    /// </summary>
    public class UrbanFaceDeleteControlTaskRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 布控任务编号
        /// </summary>
        public string ids;
    }
}
