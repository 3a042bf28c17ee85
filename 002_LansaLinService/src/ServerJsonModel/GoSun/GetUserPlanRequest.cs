namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 获取方案请求类
    /// </summary>
    public class GetUserPlanRequest
    {
        /// <summary>
        /// 目标高点编号
        /// </summary>
        public string gbcode;

        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;

        /// <summary>
        /// 方案编号
        /// </summary>
        public string id;

        /// <summary>
        /// 方案类型
        /// 1巡航方案 2轮巡方案 3普通方案
        /// </summary>
        public int planType;

        /// <summary>
        /// 方案名称
        /// </summary>
        public string name;
    }
}
