using System;
using LansaLin.Dal.Commons;
using LansaLin.XHLog;
using Newtonsoft.Json.Linq;

namespace LansaLin.Dal
{
    /// <summary>
    /// The current user's operation records on objects (a patrol group, a camera...).
    /// </summary>
    public static class LoggerDal
    {
        /// <summary>
        /// Records that the current user used a function of a module on an object, as XHLogger does.
        /// </summary>
        public static void WriteLog(string text, string moduleId, string functionCode, string objectId, string objectName, OperationType operation)
        {
            var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            XHLogger.Send(new JObject
            {
                ["LoginName"] = XHBase.CurrentUser?.Loginname,
                ["OpCode"] = functionCode,
                ["OpContent"] = text,
                ["StartTime"] = now,
                ["EndTime"] = now,
                ["Status"] = 0,
                ["ModuleId"] = moduleId,
                ["ObjectId"] = objectId,
                ["ObjectName"] = objectName,
                ["OperationType"] = operation.ToString()
            });
        }
    }
}
