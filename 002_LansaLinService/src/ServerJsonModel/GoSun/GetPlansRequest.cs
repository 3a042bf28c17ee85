namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 获取全部方案的数据请求类
    /// </summary>
    public class GetPlansRequest
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;
    }
}
