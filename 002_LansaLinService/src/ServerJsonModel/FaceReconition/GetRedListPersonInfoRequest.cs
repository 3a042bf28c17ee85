namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 查询红名单人员信息请求
    /// </summary>
    public class GetRedListPersonInfoRequest
    {
        /// <summary>
        /// guid
        /// </summary>
        public string Id = string.Empty;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName = string.Empty;
    }
}
