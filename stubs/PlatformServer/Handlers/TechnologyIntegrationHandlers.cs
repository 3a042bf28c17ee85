// Stand-in for the 3A vehicle-pass endpoint (/AAA/xEye/car/getTrackData.do) that
// TechnologyIntegrationServiceContext calls for vehicle records and real-time polling. Data: area "technologyIntegration".
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Vehicle passes, newest (highest ID) first, in "result" of the 3A envelope with "curPage" and "TotalRows";
    /// each pass's picture at its full address.
    /// </summary>
    public class TechnologyIntegrationHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the vehicle path (behind a 3A session).
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/car/getTrackData.do", r => Vehicles(store, r.Json ?? new JObject()));
        }

        /// <summary>
        /// {SparkId, StartTime, EndTime, Page, PageSize}: a page of one camera's passes in that time ("002" when
        /// StartTime is after EndTime); {SparkId: [cameras][, Start_Index]}: the passes of those cameras after that ID.
        /// </summary>
        private static Reply Vehicles(Store store, JObject request)
        {
            var passes = (store.Area("technologyIntegration")["vehicles"] as JArray ?? new JArray()).OfType<JObject>()
                .OrderByDescending(v => (long)v["ID"]).ToList();
            var cameras = request["SparkId"] is JArray ? request["SparkId"].Select(c => (string)c).ToList() : new[] { (string)request["SparkId"] }.ToList();
            passes = passes.Where(v => cameras.Contains((string)v["CameraId"])).ToList();
            int page = 1, size = passes.Count;
            if (request["StartTime"] != null)
            {
                string from = (string)request["StartTime"], to = (string)request["EndTime"];
                if (string.CompareOrdinal(from, to) > 0)
                {
                    return Reply.Envelope("002", "开始时间不能晚于结束时间");
                }
                passes = passes.Where(v => string.CompareOrdinal((string)v["PassTime"], from) >= 0 && string.CompareOrdinal((string)v["PassTime"], to) <= 0).ToList();
                page = Math.Max(1, (int?)request["Page"] ?? 1);
                size = Math.Max(1, (int?)request["PageSize"] ?? 20);
            }
            else
            {
                var after = (long?)request["Start_Index"] ?? 0;
                passes = passes.Where(v => (long)v["ID"] > after).ToList();
            }
            var json = new JObject
            {
                ["retCode"] = "000", ["msg"] = "成功", ["curPage"] = page, ["TotalRows"] = passes.Count,
                ["result"] = new JArray(passes.Skip((page - 1) * size).Take(Math.Max(size, 1)).Select(v => WithPictureAddress(store, v)))
            };
            return Reply.Json(json);
        }

        /// <summary>
        /// A copy of the pass whose ImageUri (a path that PictureHandlers serves) is the picture's full address.
        /// </summary>
        private static JObject WithPictureAddress(Store store, JObject pass)
        {
            var copy = (JObject)pass.DeepClone();
            if (pass["ImageUri"] != null)
            {
                copy["ImageUri"] = "http://127.0.0.1:" + store.Port + (string)pass["ImageUri"];
            }
            return copy;
        }
    }
}
