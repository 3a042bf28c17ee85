namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 登出返回
    /// </summary>
    public class GoSun_LogoutResponse : GoSunResponse<object> { }

}
