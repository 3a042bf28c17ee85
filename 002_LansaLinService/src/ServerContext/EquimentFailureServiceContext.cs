/*
 * Reports a camera equipment failure to a remote service and returns nothing. The arguments are
 * packed into an anonymous object, serialized to JSON and posted through HttpWebServerContext to
 * PririBexRequestUrl.GetEquimentFailureUri. The reply is then checked for a success code, and
 * every failure surfaces as an exception that callers must catch.
 */
using System;
using LansaLin.Service.ServerJsonModel.EquimentFailure;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using LansaLin.Service.Commons;
using LansaLin.Tools.Extensions;

namespace LansaLin.Service.ServerContext
{
    public class EquimentFailureServiceContext
    {
        public static void ReportEquimentFailure(string userId, string cameraId, string cameraName, string cameraCode,
            string cameraAddress, int failKind, string failKinddesc, string failType, int failLevel, string description,
            DateTime occTime, int failSourceType, string failSource, int isEnableFlow)
        {
            // The anonymous property names become the JSON keys, so their spelling and casing are
            // part of the request contract: UserId and OccTime are capitalised and the rest are
            // camelCase. occTime is sent as text in yyyy-MM-dd HH:mm:ss form.
            string reqJsonModel = JsonConvert.SerializeObject(new
            {
                cameraId = cameraId,
                cameraName = cameraName,
                cameraCode = cameraCode,
                cameraAddress = cameraAddress,
                UserId = userId,
                failKind = failKind,
                failKinddesc = failKinddesc,
                failType = failType,
                failLevel = failLevel,
                description = description,
                OccTime = occTime.ToString("yyyy-MM-dd HH:mm:ss"),
                failSourceType = failSourceType,
                failSource = failSource,
                isEnableFlow = isEnableFlow,
                
            });
            string respJsonModel = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetEquimentFailureUri, reqJsonModel);

            // An empty reply raises an exception with a fixed message and never reaches the
            // parser.
            if (string.IsNullOrEmpty(respJsonModel)) { throw new Exception("日志记录:服务请求返回为空"); }
            JObject jo = JObject.Parse(respJsonModel);
            string retCode = (string)jo.SelectToken("retCode");
            string retMsg = (string)jo.SelectToken("msg");
            // Only retCode "000" counts as success, and a missing retCode casts to null, which
            // also fails. The server's msg becomes the exception text, with a fixed fallback when
            // msg is absent or empty.
            if (retCode != "000")
            {
                throw new Exception(string.IsNullOrEmpty(retMsg) ? "未知错误" : retMsg);
            }

        }
    }
}
