// Stand-in for the 3A server's map endpoints that ChannelServerContext calls: saving a key area of a POI
// group, a device's GPS track, the mobile devices inside an area, a camera by address or id, the camera-tree
// display types and the cameras around a camera. Data: area "maps" (keyAreas: the areas saved; gps:
// {deviceId, name, time, lon, lat}; treeSorts: {Id, Name, Desc}), cameras and POI groups from area "camera".
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Map look-ups; all behind a session. Replies are the 3A envelope: "001" for a missing field, "002" for an
    /// unknown POI group, device or camera. Times are "yyyy-MM-dd HH:mm:ss"; distances are in metres.
    /// </summary>
    public class MapHandlers : IHandlerSet
    {
        private const string Prefix = "/AAA/xEye/";

        /// <summary>
        /// Registers the map paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add(Prefix + "poi/addPoiKeyAreas.do", r => SaveKeyArea(store, r));
            router.Add(Prefix + "gpsHistory/getGpsHistoryInfo.do", r => Track(store, r));
            router.Add(Prefix + "channel/getGpsMobileArea.do", r => InArea(store, r));
            router.Add(Prefix + "channel/getChannelByIpOrId.do", r => ByIpOrId(store, r));
            router.Add(Prefix + "channel/getNodeTreeSort.do", r => Reply.Ok("result", store.Area("maps")["treeSorts"]));
            router.Add(Prefix + "channel/getPeripheryCamera.do", r => Around(store, r));
        }

        private static DateTime? Time(string text)
        {
            return string.IsNullOrEmpty(text) ? (DateTime?)null : DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        private static double Number(Request request, string field)
        {
            return double.Parse(request.Get(field) ?? "0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// {"pid","name","polygon"}: a key area of the POI group pid, kept with the acting user; "id".
        /// </summary>
        private static Reply SaveKeyArea(Store store, Request request)
        {
            var name = request.Get("name");
            var polygon = request.Get("polygon");
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(polygon))
            {
                return Reply.Envelope("001", "名称和区域不能为空");
            }
            if (!CameraData.List(store, "pois").Any(p => (string)p["ID"] == request.Get("pid")))
            {
                return Reply.Envelope("002", "POI分组不存在");
            }
            var area = new JObject
            {
                ["id"] = "ka-" + Guid.NewGuid().ToString("N").Substring(0, 8),
                ["pid"] = request.Get("pid"),
                ["name"] = name,
                ["polygon"] = polygon,
                ["userid"] = CameraData.UserId(request)
            };
            Rows.Table(store, "maps", "keyAreas").Add(area);
            return Reply.Ok("id", area["id"]);
        }

        /// <summary>
        /// {"deviceId","startTime","endTime"}: "list", the device's positions in that span, oldest first.
        /// </summary>
        private static Reply Track(Store store, Request request)
        {
            var points = Rows.All(store, "maps", "gps").Where(p => (string)p["deviceId"] == request.Get("deviceId")).ToList();
            if (points.Count == 0)
            {
                return Reply.Envelope("002", "设备不存在");
            }
            var from = Time(request.Get("startTime"));
            var to = Time(request.Get("endTime"));
            var track = points.Where(p => (from == null || Time((string)p["time"]) >= from) && (to == null || Time((string)p["time"]) <= to))
                .OrderBy(p => Time((string)p["time"]));
            return Reply.Ok("list", new JArray(track));
        }

        /// <summary>
        /// {"minX","minY","maxX","maxY"} (longitude, latitude): "list", the last position of each device whose
        /// last position lies inside.
        /// </summary>
        private static Reply InArea(Store store, Request request)
        {
            double minX = Number(request, "minX"), minY = Number(request, "minY"), maxX = Number(request, "maxX"), maxY = Number(request, "maxY");
            var last = Rows.All(store, "maps", "gps").GroupBy(p => (string)p["deviceId"])
                .Select(g => g.OrderBy(p => Time((string)p["time"])).Last())
                .Where(p => (double)p["lon"] >= minX && (double)p["lon"] <= maxX && (double)p["lat"] >= minY && (double)p["lat"] <= maxY);
            return Reply.Ok("list", new JArray(last));
        }

        /// <summary>
        /// {"ipOrId"}: "channel", the camera with that id or device address.
        /// </summary>
        private static Reply ByIpOrId(Store store, Request request)
        {
            var key = request.Get("ipOrId");
            var camera = CameraData.Cameras(store).FirstOrDefault(c => key != null && ((string)c["id"] == key || (string)c["onvif"]?["Ip"] == key));
            return camera == null ? Reply.Envelope("002", "镜头不存在") : Reply.Ok("channel", CameraData.Json(store, camera));
        }

        /// <summary>
        /// Metres between two cameras (flat-earth approximation, good for a city).
        /// </summary>
        private static double Distance(JObject a, JObject b)
        {
            double lat = (double)a["PY"] * Math.PI / 180;
            double dx = ((double)b["PX"] - (double)a["PX"]) * 111320 * Math.Cos(lat);
            double dy = ((double)b["PY"] - (double)a["PY"]) * 110540;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// {"id","distance"}: "cameraList", the other cameras within that distance of the camera, nearest first,
        /// each with its "distance".
        /// </summary>
        private static Reply Around(Store store, Request request)
        {
            var center = CameraData.Camera(store, request.Get("id"));
            if (center == null)
            {
                return Reply.Envelope("002", "镜头不存在");
            }
            var range = Number(request, "distance");
            var near = CameraData.Cameras(store).Where(c => c != center)
                .Select(c => new { Camera = c, Distance = Distance(center, c) })
                .Where(c => c.Distance <= range)
                .OrderBy(c => c.Distance)
                .Select(c =>
                {
                    var json = CameraData.Json(store, c.Camera);
                    json["distance"] = Math.Round(c.Distance);
                    return json;
                });
            return Reply.Ok("cameraList", new JArray(near));
        }
    }
}
