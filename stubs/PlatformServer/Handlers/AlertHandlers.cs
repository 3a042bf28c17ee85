// Stand-in for the 3A server's alarm (警情) endpoints that ChannelServerContext calls (the cameras of an alarm,
// the alarm of a video file, a user's alarms, an alarm's videos, alarms per source address) and its list of
// platforms. Data: area "alerts" (records: {alertId, title, userid, alarmIp, alarmTime, cameraIds};
// videos: {fileId, alertId, cameraId, startTime, endTime}), cameras and folders from area "camera".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Alarms and the cameras and video files recorded for them; all behind a session. Replies are the 3A
    /// envelope, "002" for an unknown alarm, file or camera.
    /// </summary>
    public class AlertHandlers : IHandlerSet
    {
        private const string Prefix = "/AAA/xEye/XHAlert/";

        /// <summary>
        /// Registers the alarm paths and the platform list.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add(Prefix + "addAlertRecordCamera/v.do", r => SetCameras(store, r));
            router.Add(Prefix + "getAlertRecordAndCameraInfo.do", r => ByFile(store, r));
            router.Add(Prefix + "getAlertInfo.do", r => WithAlert(store, r, a => Reply.Ok("cameraList", Cameras(store, a))));
            router.Add(Prefix + "getAlertUserInfo.do", r => Reply.Ok("alertList", new JArray(Records(store).Where(a => (string)a["userid"] == CameraData.UserId(r)))));
            router.Add(Prefix + "getAlarmVideolistInfo.do", r => WithAlert(store, r, a => Reply.Ok("videoList", new JArray(Rows.All(store, "alerts", "videos").Where(v => (string)v["alertId"] == (string)a["alertId"])))));
            router.Add(Prefix + "getAlarmIpCount.do", r => IpCount(store, r));
            router.Add("/AAA/xEye/channel/getAllPlatlist.do", r => Reply.Ok("platList", new JArray(CameraData.Folders(store).Where(f => (string)f["pid"] == "0")
                .Select(f => new JObject { ["id"] = f["id"], ["name"] = f["name"], ["code"] = f["code"] }))));
        }

        private static IEnumerable<JObject> Records(Store store)
        {
            return Rows.All(store, "alerts", "records");
        }

        private static Reply WithAlert(Store store, Request request, Func<JObject, Reply> answer)
        {
            var alert = Records(store).FirstOrDefault(a => (string)a["alertId"] == request.Get("alertId"));
            return alert == null ? Reply.Envelope("002", "警情不存在") : answer(alert);
        }

        /// <summary>
        /// The alarm's cameras as the 3A JSON sends them.
        /// </summary>
        private static JArray Cameras(Store store, JObject alert)
        {
            return new JArray(alert["cameraIds"].Select(id => CameraData.Json(store, CameraData.Camera(store, (string)id))));
        }

        /// <summary>
        /// {"alertId","cameraIds"}: makes those the cameras the alarm uses.
        /// </summary>
        private static Reply SetCameras(Store store, Request request)
        {
            var ids = request.Json?["cameraIds"] as JArray;
            if (ids == null || ids.Any(id => CameraData.Camera(store, (string)id) == null))
            {
                return Reply.Envelope("002", "镜头不存在");
            }
            return WithAlert(store, request, a =>
            {
                a["cameraIds"] = ids.DeepClone();
                return Reply.Ok();
            });
        }

        /// <summary>
        /// {"fileId"}: "alert", the alarm the video file was recorded for, with its "cameraList".
        /// </summary>
        private static Reply ByFile(Store store, Request request)
        {
            var video = Rows.All(store, "alerts", "videos").FirstOrDefault(v => (string)v["fileId"] == request.Get("fileId"));
            var alert = Records(store).FirstOrDefault(a => video != null && (string)a["alertId"] == (string)video["alertId"]);
            if (alert == null)
            {
                return Reply.Envelope("002", "视频文件不存在");
            }
            var json = (JObject)alert.DeepClone();
            json["cameraList"] = Cameras(store, alert);
            return Reply.Ok("alert", json);
        }

        /// <summary>
        /// {"startTime","endTime"} ("yyyy-MM-dd HH:mm:ss", either may be absent): "list", the number of alarms
        /// from each source address in that span, most first.
        /// </summary>
        private static Reply IpCount(Store store, Request request)
        {
            Func<string, DateTime?> time = t => string.IsNullOrEmpty(t) ? (DateTime?)null : DateTime.Parse(t, CultureInfo.InvariantCulture);
            var from = time(request.Get("startTime"));
            var to = time(request.Get("endTime"));
            var counts = Records(store)
                .Where(a => (from == null || time((string)a["alarmTime"]) >= from) && (to == null || time((string)a["alarmTime"]) <= to))
                .GroupBy(a => (string)a["alarmIp"])
                .OrderByDescending(g => g.Count())
                .Select(g => new JObject { ["alarmIp"] = g.Key, ["count"] = g.Count() });
            return Reply.Ok("list", new JArray(counts));
        }
    }
}
