namespace LansaLin.Models.Enum
{
    /// <summary>
    /// The outcome of a 3A login, one value per retCode.
    /// </summary>
    public enum LoginRefCodeEnum
    {
        Unknown,
        Success,
        VerifyError,
        LoginError,
        SessionTimeOut,
        ConnectionRefused
    }
}
