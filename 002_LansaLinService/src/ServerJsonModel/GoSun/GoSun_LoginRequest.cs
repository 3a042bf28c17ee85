namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 登录请求
    /// </summary>
    public class GoSun_LoginRequest : GoSunRequestBase
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string accountName;

        /// <summary>
        /// 登录密码
        /// </summary>
        public string passWord;
    }
}
