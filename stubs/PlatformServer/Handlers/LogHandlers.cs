// Stand-in for the 3A server's endpoint of operation records (增加功能操作记录) that XHLogger and
// LoggerDal post to. Data: area "logs" (moduleOps: the records stored, with the session's user).
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Stores the client's operation records; behind a session.
    /// </summary>
    public class LogHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the log path.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/log/addLogModuleOp.do", r => Add(store, r));
        }

        /// <summary>
        /// {"LoginName","OpCode","OpContent","StartTime","EndTime","Status",...}: stores the record with
        /// the session's user as "SessionUserId"; "001" without an operation code.
        /// </summary>
        private static Reply Add(Store store, Request request)
        {
            if (request.Json == null || string.IsNullOrEmpty(request.Get("OpCode")))
            {
                return Reply.Envelope("001", "操作编码不能为空");
            }
            var records = Rows.Table(store, "logs", "moduleOps");
            var record = (JObject)request.Json.DeepClone();
            record["SessionUserId"] = request.UserId;
            records.Add(record);
            return Reply.Ok();
        }
    }
}
