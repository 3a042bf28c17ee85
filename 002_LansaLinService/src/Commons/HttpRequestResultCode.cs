namespace LansaLin.Service.Commons
{
    /// <summary>
    /// Result codes are compared as strings, so the leading zeros are part of the value: "0" does
    /// not equal "000".
    /// </summary>
    public struct HttpRequestResultCode
    {
        /// <summary>
        /// 请求成功
        /// </summary>
        public const string HttpRequestSucceed = "000";

        /// <summary>
        /// 请求验证失败
        /// </summary>
        public const string HttpRequestVerifyError = "002";

        /// <summary>
        /// 请求抛异常
        /// </summary>
        public const string HttpRequestException = "005";
    }
}
