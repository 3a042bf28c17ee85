namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 通过方案查询标签请求类
    /// </summary>
    public class GetPlanTagsRequest
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;

        /// <summary>
        /// 方案编号
        /// </summary>
        public string planid;

        /// <summary>
        /// 目标高点国标码
        /// </summary>
        public string gbcode;
    }
}
