namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 清除高点下所有标签请求类
    /// </summary>
    public class ClearHighCameraTagsRequest
    {
        /// <summary>
        /// 高点编号
        /// </summary>
        public string GBCode;

        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;

        /// <summary>
        /// 标签编号
        /// </summary>
        public string sessionid;

        /// <summary>
        /// 0全部，1所有标签，2所有分组，并且不显示路径，3所有分组，并且显示路径
        /// </summary>
        public int type = 1;
    }
}
