/*
 * Builds a request for the remote common data endpoint from a table id, an action and free-form
 * string parameters, posts it, and returns the response's Info dictionary. The fixed fields are
 * serialized first, the JSON object is reopened, and each parameter is appended as an extra string
 * member escaped through EscapeJson. An empty, unparsable or non-"000" response ends in an
 * exception rather than a return value.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public class CommonActionServerContext
    {

        /// <summary>
        /// CommonAction sends each member's numeric value as tableid, counting from None as 0, so
        /// Userinfo goes out as "1". Inserting or reordering members changes which table the server
        /// is asked for.
        /// </summary>
        public enum Tables
        {
            None,
            /// <summary>
            /// 用户表
            /// </summary>
            Userinfo,
            /// <summary>
            /// 上墙布局表
            /// </summary>
            Screeninfo,
            /// <summary>
            /// 分割布局表
            /// </summary>
            Splitscreen,

            /// <summary>
            /// 解码器表
            /// </summary>
            Decoderinfo,
            /// <summary>
            /// 解码器子通道表
            /// </summary>
            Decoderchaninfo,

            /// <summary>
            /// 计划表
            /// </summary>
            Planmanage,
            /// <summary>
            /// 计划与摄像机的中间表
            /// </summary>
            Plantocamera,

            /// <summary>
            /// 巡检组表
            /// </summary>
            Patrolgroup,
            /// <summary>
            /// 巡检组与摄像机绑定的中间表
            /// </summary>
            Channeltopatrolgroup,

            /// <summary>
            /// 摄像机组表
            /// </summary>
            Channelgroupinfo,
            /// <summary>
            /// 摄像机表
            /// </summary>
            Channelinfo,
            /// <summary>
            /// 摄像机预置点表
            /// </summary>
            Presethaspoint,
            /// <summary>
            /// 摄像机巡航线路表
            /// </summary>
            Presettocruisescheme
        }

        /// <summary>
        /// CommonAction sends the member name in lower case, so Deletebyids goes out as
        /// "deletebyids". Renaming a member changes the value sent.
        /// </summary>
        public enum Actions
        {
            Getbyid,
            Getlist,
            Add,
            Update,
            Deletebyids
        }

        public static Dictionary<string, object> CommonAction(CommonActionServerContext.Tables tableid, CommonActionServerContext.Actions action, string userid, Dictionary<string, string> parameters)
        {
            string requestData1 = JsonHelper.SerializeObject(new
            {
                tableid = ((int)tableid).ToString(),

                action = action.ToString().ToLower(),
                userid = userid
            });
            // Drops the closing brace of the serialized header so parameters land inside the same
            // object. This relies on the serialized text ending with that brace.
            string requestHead = requestData1.Remove(requestData1.Length - 1, 1);
            StringBuilder stringBuilder = new StringBuilder();
            // Every value is written as a JSON string, never as a number. Header
            // {"tableid":"1","action":"getlist","userid":"u"} plus name=a becomes
            // {"tableid":"1","action":"getlist","userid":"u","name":"a"}. With no parameters, only
            // the brace is restored.
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                stringBuilder.Append(",\"");
                stringBuilder.Append(EscapeJson(parameter.Key));
                stringBuilder.Append("\":\"");
                stringBuilder.Append(EscapeJson(parameter.Value));
                stringBuilder.Append("\"");
            }
            stringBuilder.Append("}");
            string requestData2 = requestHead + stringBuilder.ToString();
            string responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCommonRequestUri, requestData2);
            if (string.IsNullOrEmpty(responseJsonString))
                throw new Exception("日志记录:服务请求返回为空");
            PririBexJsonInfoBaseModel<Dictionary<string, object>> httpJsonBaseModel = JsonHelper.DeserializeJsonToObject<PririBexJsonInfoBaseModel<Dictionary<string, object>>>(responseJsonString, true);
            if (httpJsonBaseModel == null)
                throw new Exception("获取参数失败: 3A服务请求失败.");
            if (httpJsonBaseModel.RetCode != "000")
                throw new Exception("获取参数失败:3A服务请求登录失败(" + (string.IsNullOrEmpty(httpJsonBaseModel.Msg) ? "未知错误" : httpJsonBaseModel.Msg) + ")");
            return httpJsonBaseModel.Info;
        }

        /// <summary>
        /// JsonConvert.ToString yields a quoted, escaped literal, and cutting its first and last
        /// characters keeps the escaped body, so a"b becomes a\"b. Null is treated as an empty
        /// string.
        /// </summary>
        private static string EscapeJson(string value)
        {
            string quoted = JsonConvert.ToString(value ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }
    }
}
