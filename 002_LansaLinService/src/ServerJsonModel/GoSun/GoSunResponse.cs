namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 高新兴返回基础类
    /// </summary>
    public class GoSunResponse<T>
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public int Code;

        /// <summary>
        /// 信息字符串
        /// </summary>
        public string Msg;

        /// <summary>
        /// 返回的数据体
        /// </summary>
        public T Data;
    }
}
