// Stand-in for the 3A server's camera look-up endpoints that ChannelinfoServerContext calls (by ids, DB
// channel ids, codes, GB code, device type; accounts and ONVIF; device type and twin updates; parent
// folders) and for the map server's nearest-camera search (mapservice.asmx/GetNearestCameraByLayer).
// Data: area "camera", read through CameraData.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Camera look-ups; the 3A paths are behind a session, the map path is not.
    /// </summary>
    public class ChannelinfoHandlers : IHandlerSet
    {
        private const string NoRight = "查询镜头信息失败,用户没有该镜头权限";

        /// <summary>
        /// Registers the look-up paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/channel/getChannelinfo.do", r => ByKeys(store, r, "id"));
            router.Add("/AAA/xEye/channel/getChannelinfoByDB.do", r => ByKeys(store, r, "id", "deviceChanId"));
            router.Add("/AAA/xEye/channel/getChannelinfoCameraCode.do", r => ByKeys(store, r, "cameraCode"));
            router.Add("/AAA/xEye/channel/getChannelinfoGbCode.do", r => ByGbCode(store, r));
            router.Add("/AAA/xEye/channel/getCloundDefendChannelinfo.do", r => ByDeviceType(store, r));
            router.Add("/AAA/xEye/channel/getChannelAccountInfo.do", r => Accounts(store, r));
            router.Add("/AAA/xEye/channel/updateCameraDevType.do", r => Update(store, r, "DevTypeId", "dev_type_id"));
            router.Add("/AAA/xEye/channel/addCameraTwins.do", r => Update(store, r, "TwinsId", "twinsid"));
            router.Add("/AAA/xEye/channel/getAllGroupInfo.do", r => Parents(store, r));
            router.Add("/mapservice.asmx/GetNearestCameraByLayer", r => Nearest(store, r), false);
        }

        /// <summary>
        /// {"userid","id"}: "Result", the cameras whose given field equals one of the comma-joined keys that
        /// the user can see, in key order; "002" with NoRight when he can see none of them, "002" for an
        /// unknown key.
        /// </summary>
        private static Reply ByKeys(Store store, Request request, params string[] fields)
        {
            var result = new JArray();
            var hidden = false;
            foreach (var key in (request.Get("id") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var camera = CameraData.Cameras(store).FirstOrDefault(c => fields.Any(f => (string)c[f] == key));
                if (camera == null)
                {
                    return Reply.Envelope("002", "查询镜头信息失败,镜头不存在:" + key);
                }
                if (!CameraData.Visible(store, CameraData.UserId(request), camera))
                {
                    hidden = true;
                    continue;
                }
                result.Add(CameraData.Json(store, camera));
            }
            return hidden && result.Count == 0 ? Reply.Envelope("002", NoRight) : Reply.Ok("Result", result);
        }

        /// <summary>
        /// {"userid","gbcode"}: "Result", the camera with that GB code; "002" without Result when there is
        /// none the user can see.
        /// </summary>
        private static Reply ByGbCode(Store store, Request request)
        {
            var camera = CameraData.Cameras(store).FirstOrDefault(c => (string)c["GB_CODE"] == request.Get("gbcode"));
            if (camera == null || !CameraData.Visible(store, CameraData.UserId(request), camera))
            {
                return Reply.Envelope("002", "查询镜头信息失败");
            }
            return Reply.Ok("Result", CameraData.Json(store, camera));
        }

        /// <summary>
        /// {"userid","devTypeId"}: "Result", the cameras of that device type that the user can see.
        /// </summary>
        private static Reply ByDeviceType(Store store, Request request)
        {
            var userId = CameraData.UserId(request);
            var devType = request.Get("devTypeId");
            var cameras = CameraData.Cameras(store)
                .Where(c => (string)c["dev_type_id"] == devType && CameraData.Visible(store, userId, c));
            return Reply.Ok("Result", new JArray(cameras.Select(c => CameraData.Json(store, c))));
        }

        /// <summary>
        /// {"Ids"} (comma-joined): "data", per camera whether its account (user name and password) is filled
        /// in ("CameraStatus"). {"Id","type":1}: "data", the camera's ONVIF address and account.
        /// "002" for an unknown camera.
        /// </summary>
        private static Reply Accounts(Store store, Request request)
        {
            if (request.Get("type") == "1")
            {
                var camera = CameraData.Camera(store, request.Get("Id"));
                if (camera == null)
                {
                    return Reply.Envelope("002", "镜头不存在");
                }
                var account = camera["account"] as JObject;
                var onvif = new JObject
                {
                    ["Ip"] = camera["onvif"]?["Ip"],
                    ["Port"] = camera["onvif"]?["Port"],
                    ["UserName"] = account?["UserName"],
                    ["Password"] = account?["Password"]
                };
                return Reply.Ok("data", onvif);
            }
            var result = new JArray();
            foreach (var id in (request.Get("Ids") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var camera = CameraData.Camera(store, id);
                if (camera == null)
                {
                    return Reply.Envelope("002", "镜头不存在:" + id);
                }
                var account = camera["account"] as JObject;
                var filled = !string.IsNullOrEmpty((string)account?["UserName"]) && !string.IsNullOrEmpty((string)account?["Password"]);
                result.Add(new JObject { ["Id"] = id, ["CameraStatus"] = filled });
            }
            return Reply.Ok("data", result);
        }

        /// <summary>
        /// {"CameraId", field}: stores the field's value on the camera; "002" for an unknown camera or an
        /// empty value (a twin must be another known camera).
        /// </summary>
        private static Reply Update(Store store, Request request, string field, string key)
        {
            var camera = CameraData.Camera(store, request.Get("CameraId"));
            var value = request.Get(field);
            if (camera == null || string.IsNullOrEmpty(value)
                || (key == "twinsid" && (CameraData.Camera(store, value) == null || value == (string)camera["id"])))
            {
                return Reply.Envelope("002", "镜头不存在或参数无效");
            }
            camera[key] = key == "dev_type_id" ? (JToken)int.Parse(value, CultureInfo.InvariantCulture) : value;
            return Reply.Ok();
        }

        /// <summary>
        /// {"userid","id","code"}: "orgallList", the folders above the camera (by code when given, else by id) with
        /// their levels from the root (1), msg "获取成功"; "002" for an unknown camera.
        /// </summary>
        private static Reply Parents(Store store, Request request)
        {
            var code = request.Get("code");
            var camera = CameraData.Cameras(store).FirstOrDefault(c => string.IsNullOrEmpty(code) ? (string)c["id"] == request.Get("id") : (string)c["cameraCode"] == code);
            if (camera == null)
            {
                return Reply.Envelope("002", "镜头不存在");
            }
            var path = CameraData.FolderPath(store, (string)camera["pid"]);
            var list = new JArray(path.Select((f, i) => new JObject { ["id"] = f["id"], ["level"] = i + 1 }));
            return Reply.Envelope("000", "获取成功", "orgallList", list);
        }

        /// <summary>
        /// Map server, form body layerName, layerDetail ("lon,lat;lon,lat;…") and distance (metres): XML, a
        /// CameraGroup per camera within that distance of a point of the layer, nearest first. A layer
        /// without points is an error (HTTP 500), as the web service answers it.
        /// </summary>
        private static Reply Nearest(Store store, Request request)
        {
            var form = Form(request.Body);
            var points = (form["layerDetail"] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();
            if (points.Count == 0)
            {
                throw new ArgumentException("layerDetail has no points");
            }
            var limit = double.Parse(form["distance"] ?? "0", CultureInfo.InvariantCulture);
            var near = CameraData.Cameras(store)
                .Select(c => new { Camera = c, Distance = points.Min(p => Metres(p[0], p[1], (double)c["PX"], (double)c["PY"])) })
                .Where(n => n.Distance <= limit).OrderBy(n => n.Distance);
            var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><ArrayOfCameraGroup xmlns=\"http://tempuri.org/\">");
            foreach (var n in near)
            {
                xml.Append("<CameraGroup><PoiName>").Append(SecurityElement.Escape(form["layerName"] ?? ""))
                    .Append("</PoiName><CameraID>").Append(SecurityElement.Escape((string)n.Camera["id"]))
                    .Append("</CameraID><lon>").Append((string)n.Camera["PX"]).Append("</lon><lat>").Append((string)n.Camera["PY"])
                    .Append("</lat><distance>").Append(Math.Round(n.Distance).ToString(CultureInfo.InvariantCulture)).Append("</distance></CameraGroup>");
            }
            return Reply.Text(xml.Append("</ArrayOfCameraGroup>").ToString(), "text/xml;charset=utf-8");
        }

        /// <summary>
        /// A form body as name/value pairs (System.Web is left alone: under Mono, its decoding swaps the
        /// process's configuration, which the client in the same process reads).
        /// </summary>
        private static NameValueCollection Form(string body)
        {
            var form = new NameValueCollection();
            foreach (var pair in body.Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
            {
                form[Uri.UnescapeDataString(pair[0])] = Uri.UnescapeDataString(pair[1].Replace('+', ' '));
            }
            return form;
        }

        /// <summary>
        /// Great-circle distance in metres between two lon/lat points.
        /// </summary>
        private static double Metres(double lon1, double lat1, double lon2, double lat2)
        {
            const double toRad = Math.PI / 180;
            var a = Math.Pow(Math.Sin((lat2 - lat1) * toRad / 2), 2)
                + Math.Cos(lat1 * toRad) * Math.Cos(lat2 * toRad) * Math.Pow(Math.Sin((lon2 - lon1) * toRad / 2), 2);
            return 2 * 6371000 * Math.Asin(Math.Sqrt(a));
        }
    }
}
