/*
 * Forwards caller-built JSON to the server's SMS endpoints, one call to send a code and one to
 * check it, and returns each reply string unparsed; neither method validates its input or the
 * reply.
 */
using LansaLin.Service.Commons;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// Sms验证服务端交互类
    /// </summary>
    public static class SmsVerificationServerContext
    {
        /// <summary>
        /// 由服务端发送sms验证码
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string SendSMSCode(string requestJson)
        {
            string responeData = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.SendSMSCodeHttpUri, requestJson);

            return responeData;
        }

        /// <summary>
        /// Sms短信验证
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string VerificationSMSCode(string requestJson)
        {

            string responeData;

            // The caller must read success or failure from the returned string.
            responeData = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.VerificationSMSCodeHttpUri, requestJson);
           
            return responeData;
        }
    }
}
