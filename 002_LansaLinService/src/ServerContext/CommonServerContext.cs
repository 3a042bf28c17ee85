/*
 * Reads records from the remote service. GetModelById and GetModelList post a user id, a table id
 * and a fixed action to the common endpoint, then unwrap the response's Info as the requested
 * type. GetPlatforlaberHistory posts only the user id to a separate authority endpoint and returns
 * the whole response. Every method throws on an empty response, and the two generic methods also
 * throw on a missing Info or any RetCode other than "000".
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public static class CommonServerContext
    {
        /// <summary>
        /// Unlike CommonAction, tableId is sent exactly as given, so the caller supplies the
        /// numeric text itself. The null-Info check runs before the RetCode check, so an error
        /// response without Info is reported as a parse failure rather than with the server's Msg.
        /// </summary>
        public static T GetModelById<T>(string userId, string modelId, string tableId)
        {
            string requestData = JsonHelper.SerializeObject(new
            {
                userid = userId,
                modelid = modelId,
                tableid = tableId,
                action = "getbyid"
            });
            string responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCommonRequestUri, requestData);
            if (string.IsNullOrEmpty(responseJsonString))
            {
                throw new Exception("服务请求返回为空");
            }
            PririBexJsonInfoBaseModel<T> httpJsonBaseModel = JsonHelper.DeserializeJsonToObject<PririBexJsonInfoBaseModel<T>>(responseJsonString, true);
            if (httpJsonBaseModel == null || httpJsonBaseModel.Info == null)
            {
                throw new Exception("解析3A返回的请求失败.");
            }
            if (httpJsonBaseModel.RetCode != "000")
            {
                throw new Exception("获取参数失败:3A服务请求登录失败(" + (string.IsNullOrEmpty(httpJsonBaseModel.Msg) ? "未知错误" : httpJsonBaseModel.Msg) + ")");
            }
            return httpJsonBaseModel.Info;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public static List<T> GetModelList<T>(string userId,string tableId)
        {
            // Uses the same request shape and checks as GetModelById, without modelid. An Info
            // that deserializes to an empty list passes the checks and is returned when RetCode is
            // "000".
            string requestData = JsonHelper.SerializeObject(new
            {
                userid = userId,
                tableid = tableId,
                action = "getlist"
            });
            string responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCommonRequestUri, requestData);
            if (string.IsNullOrEmpty(responseJsonString))
            {
                throw new Exception("服务请求返回为空");
            }
            PririBexJsonInfoBaseModel<List<T>> httpJsonBaseModel = JsonHelper.DeserializeJsonToObject<PririBexJsonInfoBaseModel<List<T>>>(responseJsonString, true);
            if (httpJsonBaseModel == null || httpJsonBaseModel.Info == null)
            {
                throw new Exception("解析3A返回的请求失败.");
            }
            if (httpJsonBaseModel.RetCode != "000")
            {
                throw new Exception("获取参数失败:3A服务请求登录失败(" + (string.IsNullOrEmpty(httpJsonBaseModel.Msg) ? "未知错误" : httpJsonBaseModel.Msg) + ")");
            }
            return httpJsonBaseModel.Info;
        }

        /// <summary>
        /// 获取敲墙历史放像的权限
        /// </summary>
        /// <returns></returns>
        public static PtzAndHistoryAuthorityResponse GetPlatforlaberHistory(string userId)
        { 
            string requestData = JsonHelper.SerializeObject(new
            {
                userid = userId,
            });
            string responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetPtzAndHistoryAuthorityUri, requestData);
            if (string.IsNullOrEmpty(responseJsonString))
            {
                throw new Exception("服务请求返回为空");
            }
            // The response type is the full model here, so no Info payload is unwrapped and the
            // whole object is returned.
            PtzAndHistoryAuthorityResponse httpJsonBaseModel = JsonConvert.DeserializeObject<PtzAndHistoryAuthorityResponse>(responseJsonString);
            if (httpJsonBaseModel == null)
            {
                throw new Exception("服务请求返回数据错误");
            }
            // Only "005" is treated as failure here. Every other RetCode, including unexpected
            // ones, is returned, so the caller must inspect RetCode itself.
            if (httpJsonBaseModel.RetCode == "005")
            {
                throw new Exception("获取参数失败:3A服务请求失败(" + (string.IsNullOrEmpty(httpJsonBaseModel.Msg) ? "未知错误" : httpJsonBaseModel.Msg) + ")");
            }
            return httpJsonBaseModel;
        }

    }
}
