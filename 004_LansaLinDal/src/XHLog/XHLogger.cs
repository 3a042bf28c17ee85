using System;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using LansaLin.Service;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LansaLin.XHLog
{
    /// <summary>
    /// The operation records of the client (功能操作记录): posted to the 3A server, and handed to the
    /// local log service (WindowsServiceTools.SenLog) when the post fails. Never throws.
    /// </summary>
    public static class XHLogger
    {
        /// <summary>
        /// Records an operation of the user: its code, text and time; status 0 done, 1 failed,
        /// 2 an error (with its code and message); the object it acted on.
        /// </summary>
        public static void RabbitMqLog(string user, string opCode, string text, DateTime start, DateTime end, int status = 0, string objId = "", string errCode = "", string errMsg = "", string flag = "N")
        {
            Send(new JObject
            {
                ["LoginName"] = user,
                ["OpCode"] = opCode,
                ["OpContent"] = text,
                ["StartTime"] = start.ToString("yyyy-MM-dd HH:mm:ss"),
                ["EndTime"] = end.ToString("yyyy-MM-dd HH:mm:ss"),
                ["Status"] = status,
                ["ObjectId"] = objId,
                ["ErrorCode"] = errCode,
                ["ErrorMsg"] = errMsg,
                ["Flag"] = flag
            });
        }

        /// <summary>
        /// Posts the record of the current user; a reply other than "000" (or none) hands it to the
        /// local log service, which sends it later.
        /// </summary>
        internal static void Send(JObject record)
        {
            try
            {
                record["UserId"] = XHBase.CurrentUser?.Id;
                var url = PririBexRequestUrl.AddLogModuleOpRequestUri;
                var data = record.ToString(Formatting.None);
                string reply = null;
                try
                {
                    reply = HttpWebServerContext.HttpPostMessageString(url, data);
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error("操作记录发送失败", ex);
                }
                if (JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel>(reply, true)?.RetCode != "000")
                {
                    WindowsServiceTools.SenLog(url, data);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("操作记录未能交给日志服务", ex);
            }
        }
    }
}
