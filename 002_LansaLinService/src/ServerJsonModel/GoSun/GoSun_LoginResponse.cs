namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 登录返回
    /// </summary>
    public class GoSun_LoginResponse : GoSunResponse<GoSunLoginResponseData> { }

    /// <summary>
    /// 登录返回数据体
    /// </summary>
    public class GoSunLoginResponseData
    {
        /// <summary>
        /// 过期时间 例：March 01 2019 00:00:00
        /// </summary>
        public string Expire;

        /// <summary>
        /// 登录TOKEN
        /// </summary>
        public string Token;
    }
}
