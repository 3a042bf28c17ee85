namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 从高点下删除多个标签请求类
    /// </summary>
    public class DeleteTagsRequest
    {
        /// <summary>
        /// 标签编号列表，多个标签编号用分号隔开
        /// </summary>
        public string tagids;

        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;

        /// <summary>
        /// 标签编号暂时不用
        /// </summary>
        public string sessionid;
    }
}
