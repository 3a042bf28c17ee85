/*
 * Turns the text retCode of a 3A login reply into LoginRefCodeEnum, so callers branch on a value
 * instead of on string literals.
 */
namespace LansaLin.Models.Enum
{
    /// <summary>
    /// Maps a 3A login retCode to LoginRefCodeEnum.
    /// </summary>
    public static class LoginRefCode
    {
        public static LoginRefCodeEnum StringConvertEnum(string retCode)
        {
            // Matching is exact and ordinal: "0", " 000" or null each fall to default and give
            // Unknown instead of throwing.
            switch (retCode)
            {
                case "000":
                    return LoginRefCodeEnum.Success;
                case "002":
                    return LoginRefCodeEnum.VerifyError;
                case "003":
                    return LoginRefCodeEnum.LoginError;
                case "005":
                    return LoginRefCodeEnum.SessionTimeOut;
                case "009":
                    return LoginRefCodeEnum.ConnectionRefused;
                default:
                    return LoginRefCodeEnum.Unknown;
            }
        }
    }
}
