// Stand-in for the 3A server's equipment-failure endpoint that EquimentFailureServiceContext.ReportEquimentFailure
// calls. Data: area "failures" (reports: the reports received), users from area "auth", cameras from area "camera".
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Takes camera failure reports; behind a session.
    /// </summary>
    public class EquimentFailureHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the failure-report path.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/fail/equimentFailure.do", r => Report(store, r));
        }

        /// <summary>
        /// The report body (cameraId, UserId, failKind, failType, OccTime...): kept with a new id; "001" for a body
        /// that is not JSON, "002" for an unknown camera or user.
        /// </summary>
        private static Reply Report(Store store, Request request)
        {
            if (request.Json == null)
            {
                return Reply.Envelope("001", "参数错误");
            }
            if (CameraData.Camera(store, request.Get("cameraId")) == null)
            {
                return Reply.Envelope("002", "摄像机不存在");
            }
            if (store.Find("auth", "users", "Id", request.Get("UserId")) == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var reports = Rows.Table(store, "failures", "reports");
            var report = (JObject)request.Json.DeepClone();
            report["Id"] = (reports.Count + 1).ToString();
            reports.Add(report);
            return Reply.Ok();
        }
    }
}
