namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 根据ID查询布控任务请求json
    /// </summary>
    public class UrbanFaceQueryControlTaskByIdRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 布控任务编号
        /// </summary>
        public string Id;
    }
}
