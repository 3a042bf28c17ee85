/*
 * Exchanges PKI login data with the server. All three methods post to the same
 * VerificationPKICodeHttpUri and differ only in the body they send and in what they do with the
 * reply. GetOriginalCode sends an empty body and SignInRequestByPKI forwards the caller's JSON,
 * and both return the raw string. UserLoginByPKI also rejects an empty reply and deserializes the
 * reply into a user model.
 */
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using log4net;
using System;
using LansaLin.Commons;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// PKI验证服务端交互类
    /// </summary>
    public class PKIVerificationServerContext
    {
        /// <summary>
        /// 获取PKI验证的原文
        /// </summary>
        /// <returns></returns>
        public static string GetOriginalCode()
        {
            string responeData = HttpWebServerContext
                .HttpPostDownLoadString(PririBexRequestUrl.VerificationPKICodeHttpUri, "");

            

            return responeData;
        }

        /// <summary>
        /// 由PKI获取签名数据包
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string SignInRequestByPKI(string requestJson)
        {
            string responeData = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.VerificationPKICodeHttpUri, requestJson);

            return responeData;
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="strRequestParameters"></param>
        /// <returns></returns>
        public static PririBexUserJsonModel UserLoginByPKI(string strRequestParameters)
        {
            string responeData = null;
            try
            {
                responeData = HttpWebServerContext
                        .HttpPostDownLoadString(PririBexRequestUrl.VerificationPKICodeHttpUri, strRequestParameters);
            }
            catch (Exception ex)
            {
                // Rethrowing as a new Exception keeps only the message, so callers see a plain
                // Exception without the original type or stack trace.
                throw new Exception(ex.Message);
            }

            if (string.IsNullOrEmpty(responeData))
            {
                throw new Exception("用户登录:服务请求返回为空");
            }

            // This can return null if deserialization yields null; only a null or empty reply is
            // turned into an exception.
            var userJsonModel = JsonHelper.DeserializeJsonToObject<PririBexUserJsonModel>(responeData, isLowercaseFirstLetter: true);
            
            return userJsonModel;
        }
    }
}
