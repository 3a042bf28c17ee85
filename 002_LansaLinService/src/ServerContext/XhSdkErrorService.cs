/*
 * Fetches the SDK error-code list. It posts the user ID and an update time to the error-code URI
 * and returns the Body of the parsed reply. Only an empty reply throws. No return code is checked,
 * and a failed parse yields null rather than an exception.
 */
using System;
using System.Collections.Generic;
using LansaLin.Entities.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// 错误码服务
    /// </summary>
    public class XhSdkErrorService
    {
        /// <summary>
        /// 从3A获取错误列表
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="updateTime"></param>
        /// <returns></returns>
        public static List<SdkErrorModel> GetSdkErrorFrom3A(string userid, string updateTime)
        {
            // The keys Userid and Update are sent as written, and updateTime is passed through as
            // an unparsed string.
            var requestContent = JsonHelper.SerializeObject(new { Userid = userid ,Update=updateTime});
           
            var webServerData =HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetSdkErrorCode, requestContent);

            if (string.IsNullOrEmpty(webServerData))
            {
               throw new Exception("获取3A sdk错误列表数据：Json转换异常.");
            }

            var pririBexJsonModel = JsonHelper.DeserializeJsonToObject<PririBexJsonDataBaseModelBody<List<SdkErrorModel>>>(webServerData, true);

            // The null-conditional access returns null when parsing yields nothing, so callers
            // must handle a null list as well as an empty one.
            return pririBexJsonModel?.Body;

        }
    }
}
