namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 高新兴请求基础类
    /// </summary>
    public abstract class GoSunRequestBase
    {
        /// <summary>
        /// 登录Token
        /// </summary>
        public string token;
    }
}
