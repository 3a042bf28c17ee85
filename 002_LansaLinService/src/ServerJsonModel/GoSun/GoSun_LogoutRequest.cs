namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 登出请求
    /// </summary>
    public class GoSun_LogoutRequest : GoSunRequestBase
    {

    }

}
