// Stand-in for the dynamic face server (IFaaS: /api/oauth/token and /api/intellif/...) and for the 3A relay to it
// (/ifass/searchYunT/v1.do) that DynamicFaceServiceContext and TechnologyIntegrationServiceContext call: districts,
// areas, cameras, ID-card photos, image upload (Base64 or by URL), image and capture look-ups, face search, query and
// statistics, face records by camera.
// Data: area "ifaas".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// IFaaS replies are {"errCode":0,"data":..,"maxPage":..,"total":..} (errCode 1 with the reason in "data").
    /// The relay takes {Url, Param} (or {url, param, id, pageIndex, pageSize} for the scoped searches), where Url is
    /// an IFaaS URL or an API name, and answers the 3A envelope with the IFaaS reply as text in "resultStr".
    /// </summary>
    public class DynamicFaceHandlers : IHandlerSet
    {
        private delegate JObject Api(Store store, Match target, Request relay);

        private static readonly List<Tuple<Regex, Api>> Apis = new List<Tuple<Regex, Api>>
        {
            Tuple.Create(new Regex("^zone\\.child\\.post$"), (Api)Zone),
            Tuple.Create(new Regex("^xinyi\\.api\\.get$"), (Api)IdCard),
            Tuple.Create(new Regex("^image\\.upload\\.base\\.post$"), (Api)Upload),
            Tuple.Create(new Regex("^/api/intellif/face/search/cid/([^/]+)$"), (Api)IdCardImage),
            Tuple.Create(new Regex("^/api/intellif/image/upload/url/(True|False)$"), (Api)UploadRemote),
            Tuple.Create(new Regex("^/api/intellif/image/face/json/([^/]+)$"), (Api)ImageOfFace),
            Tuple.Create(new Regex("^image\\.face\\.json\\.get$"), (Api)ImageById),
            Tuple.Create(new Regex("^face\\.image\\.get$"), (Api)FacesOfImage),
            Tuple.Create(new Regex("^face\\.search\\.(camera|district|station)\\.post$"), (Api)Search),
            Tuple.Create(new Regex("^/api/intellif/share/face/search/face/page/(\\d+)/pagesize/(\\d+)$"), (Api)Search),
            Tuple.Create(new Regex("^face\\.search\\.statistic\\.post$"), (Api)Statistic),
            Tuple.Create(new Regex("^/api/intellif/share/face/param/zone/page/(\\d+)/pagesize/(\\d+)$"), (Api)Query)
        };

        /// <summary>
        /// Registers the token, the relay (behind a 3A session) and the face records by camera (page 1-100, page
        /// size 1-100: the router matches whole paths; errCode 1 without an issued token).
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/api/oauth/token", r => Token(store, r), false);
            router.Add("/ifass/searchYunT/v1.do", r => Relay(store, r));
            var records = new Regex("^/api/intellif/face/param/camera/page/([1-9][0-9]?|100)/pagesize/([1-9][0-9]?|100)$", RegexOptions.IgnoreCase);
            router.Add(records, r =>
            {
                var page = records.Match(r.Path).Groups;
                return Reply.Json(Issued(store, r.Authorization) ? FaceRecords(store, r.Json ?? new JObject(), int.Parse(page[1].Value), int.Parse(page[2].Value))
                    : Fail("无效的访问令牌"));
            }, false);
        }

        private static JObject Body(JToken data, int total = 0, int maxPage = 0)
        {
            return new JObject { ["errCode"] = 0, ["data"] = data, ["maxPage"] = maxPage, ["total"] = total };
        }

        private static JObject Fail(string reason)
        {
            return new JObject { ["errCode"] = 1, ["data"] = reason };
        }

        private static JArray Items(Store store, string name)
        {
            return Rows.Table(store, "ifaas", name);
        }

        /// <summary>
        /// Form password, username, grant_type=password, client_id: an access token for an IFaaS account; 401 otherwise.
        /// </summary>
        private static Reply Token(Store store, Request request)
        {
            var form = HttpUtility.ParseQueryString(request.Body);
            var account = store.Find("ifaas", "accounts", "username", form["username"]);
            if (account == null || (string)account["password"] != form["password"] || form["grant_type"] != "password" || string.IsNullOrEmpty(form["client_id"]))
            {
                var refused = Reply.Json(new JObject { ["error"] = "invalid_grant", ["error_description"] = "用户名或密码错误" });
                refused.Status = 401;
                return refused;
            }
            var token = Guid.NewGuid().ToString("N");
            var tokens = store.Area("ifaas")["tokens"] as JObject ?? (JObject)(store.Area("ifaas")["tokens"] = new JObject());
            tokens[token] = form["username"];
            return Reply.Json(new JObject { ["access_token"] = token, ["token_type"] = "bearer", ["refresh_token"] = Guid.NewGuid().ToString("N"), ["expires_in"] = 259199, ["scope"] = form["scope"] });
        }

        /// <summary>
        /// Whether an Authorization header ("bearer token") carries a token that Token issued.
        /// </summary>
        private static bool Issued(Store store, string authorization)
        {
            var parts = (authorization ?? "").Split(' ');
            return parts.Length == 2 && string.Equals(parts[0], "bearer", StringComparison.OrdinalIgnoreCase)
                && (store.Area("ifaas")["tokens"] as JObject)?[parts[1]] != null;
        }

        /// <summary>
        /// Hands the relayed call to the API that Url names; "002" for an API it doesn't know.
        /// </summary>
        private static Reply Relay(Store store, Request request)
        {
            var url = request.Get("Url") ?? "";
            Uri absolute;
            var target = Uri.TryCreate(url, UriKind.Absolute, out absolute) ? absolute.AbsolutePath : url;
            foreach (var api in Apis)
            {
                var match = api.Item1.Match(target);
                if (match.Success)
                {
                    return Reply.Ok("resultStr", api.Item2(store, match, request).ToString(Newtonsoft.Json.Formatting.None));
                }
            }
            return Reply.Envelope("002", "不支持的云天接口: " + url);
        }

        private static JObject Param(Request relay)
        {
            var text = relay.Get("Param");
            return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
        }

        private static long Millis(string time)
        {
            DateTime parsed;
            return DateTime.TryParseExact(time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed)
                ? new DateTimeOffset(parsed).ToUnixTimeMilliseconds() : 0;
        }

        /// <summary>
        /// {id, nodeType}: under district 0 the top districts; under a district its districts and areas; under an
        /// area its cameras. Each child carries its nodeType.
        /// </summary>
        private static JObject Zone(Store store, Match target, Request relay)
        {
            var query = Param(relay);
            var id = (string)query["id"] ?? "0";
            Func<string, string, string, IEnumerable<JObject>> children = (list, parent, type) => Items(store, list).OfType<JObject>()
                .Where(n => (string)n[parent] == id).Select(n => { var c = (JObject)n.DeepClone(); c["nodeType"] = type; return c; });
            var nodes = (string)query["nodeType"] == "area"
                ? children("cameras", "stationId", "camera")
                : children("districts", "parentId", "district").Concat(children("areas", "districtId", "area"));
            var list = new JArray(nodes);
            return Body(list, list.Count, 1);
        }

        /// <summary>
        /// Param = an ID-card number: the person's record with the photo in XP.
        /// </summary>
        private static JObject IdCard(Store store, Match target, Request relay)
        {
            var card = relay.Get("Param");
            var list = new JArray(Items(store, "idCards").Where(c => (string)c["sfzh"] == card)
                .Select(c => new JObject { ["XP"] = c["xp"], ["XM"] = c["xm"], ["XB"] = c["xb"], ["CSRQ"] = c["csrq"], ["ZZXZ"] = c["zzxz"] }));
            return Body(list, list.Count, 1);
        }

        /// <summary>
        /// Param = a Base64 picture: keeps it as an image with a new numeric id.
        /// </summary>
        private static JObject Upload(Store store, Match target, Request relay)
        {
            var picture = relay.Get("Param");
            return FaceMatch.Decode(picture) == null ? Fail("图片为空或不是Base64") : Body(Keep(store, picture), 1, 1);
        }

        /// <summary>
        /// Keeps a Base64 picture as an image with a new numeric id; returns the image without its data.
        /// </summary>
        private static JObject Keep(Store store, string picture)
        {
            var id = Rows.NextId(store, "ifaas", "nextId");
            var image = new JObject
            {
                ["id"] = id, ["time"] = DateTimeOffset.Now.ToUnixTimeMilliseconds(), ["uri"] = "/api/intellif/image/" + id + ".jpg",
                ["faceUri"] = "/api/intellif/image/" + id + "_face.jpg", ["faces"] = 1, ["data"] = picture
            };
            Items(store, "images").Add(image);
            var answer = (JObject)image.DeepClone();
            answer.Remove("data");
            return answer;
        }

        /// <summary>
        /// The ID-card number in the URL: the person's record with the photo kept as an image (imageInfo); errCode 1
        /// for no such person or photo.
        /// </summary>
        private static JObject IdCardImage(Store store, Match target, Request relay)
        {
            var card = store.Find("ifaas", "idCards", "sfzh", target.Groups[1].Value);
            if (FaceMatch.Decode((string)card?["xp"]) == null)
            {
                return Fail("未找到该身份证的照片");
            }
            var person = (JObject)card.DeepClone();
            person["imageInfo"] = Keep(store, (string)card["xp"]);
            return Body(person, 1, 1);
        }

        /// <summary>
        /// Param = the URL of a picture that this platform serves: keeps that picture as an image; errCode 1 when it
        /// serves none there (no outside address is fetched).
        /// </summary>
        private static JObject UploadRemote(Store store, Match target, Request relay)
        {
            var picture = PictureHandlers.Find(store, relay.Get("Param"));
            return picture == null ? Fail("图片地址无效") : Body(Keep(store, picture), 1, 1);
        }

        /// <summary>
        /// The capture id in the URL: the capture as an image (its picture address, time and face rectangle);
        /// errCode 1 for an unknown capture.
        /// </summary>
        private static JObject ImageOfFace(Store store, Match target, Request relay)
        {
            var face = store.Find("ifaas", "faces", "id", target.Groups[1].Value);
            return face == null ? Fail("抓拍不存在") : Body(new JObject
            {
                ["id"] = face["id"], ["time"] = face["time"], ["uri"] = face["imageData"], ["faceUri"] = face["imageData"], ["faces"] = 1, ["json"] = face["json"]
            }, 1, 1);
        }

        /// <summary>
        /// Param = an image id: the image without its data; errCode 1 for an unknown image.
        /// </summary>
        private static JObject ImageById(Store store, Match target, Request relay)
        {
            var image = (JObject)store.Find("ifaas", "images", "id", relay.Get("Param"))?.DeepClone();
            image?.Remove("data");
            return image == null ? Fail("图片不存在") : Body(image, 1, 1);
        }

        /// <summary>
        /// Param = an image id: the captures taken from that image.
        /// </summary>
        private static JObject FacesOfImage(Store store, Match target, Request relay)
        {
            var list = new JArray(Items(store, "faces").Where(f => (string)f["fromImageId"] == relay.Get("Param")).Select(Captured));
            return Body(list, list.Count, 1);
        }

        private static JObject Captured(JToken face)
        {
            return new JObject
            {
                ["id"] = face["id"], ["sourceId"] = face["sourceId"], ["sourceType"] = 0, ["time"] = face["time"], ["imageData"] = face["imageData"],
                ["fromImageId"] = face["fromImageId"], ["json"] = face["json"], ["quality"] = face["quality"], ["sequence"] = 0, ["score"] = 0
            };
        }

        /// <summary>
        /// The camera ids under a zone node ("camera", "area" or "district", with its sub-districts).
        /// </summary>
        private static HashSet<string> CamerasUnder(Store store, string nodeType, string id)
        {
            var areas = new HashSet<string>();
            if (nodeType == "area")
            {
                areas.Add(id);
            }
            else if (nodeType == "district")
            {
                var districts = new HashSet<string> { id };
                while (Items(store, "districts").Any(d => !districts.Contains((string)d["id"]) && districts.Contains((string)d["parentId"])))
                {
                    districts.UnionWith(Items(store, "districts").Where(d => districts.Contains((string)d["parentId"])).Select(d => (string)d["id"]));
                }
                areas.UnionWith(Items(store, "areas").Where(a => districts.Contains((string)a["districtId"])).Select(a => (string)a["id"]));
            }
            else
            {
                return new HashSet<string> { id };
            }
            return new HashSet<string>(Items(store, "cameras").Where(c => areas.Contains((string)c["stationId"])).Select(c => (string)c["id"]));
        }

        /// <summary>
        /// The captures alike to the searched image (faceId) at least scoreThreshold (0..1), in the time range and
        /// cameras asked for, best first; null when the image is unknown.
        /// </summary>
        private static List<JObject> Hits(Store store, JObject search, HashSet<string> cameras)
        {
            var image = Items(store, "images").FirstOrDefault(i => (string)i["id"] == (string)search["faceId"]);
            if (image == null)
            {
                return null;
            }
            var asked = (search["cameraIds"] as JArray)?.Select(c => (string)c).ToList();
            long from = Millis((string)search["starttime"]), to = Millis((string)search["endtime"]);
            var threshold = (double?)search["scoreThreshold"] ?? 0;
            return Items(store, "faces").OfType<JObject>()
                .Where(f => (cameras == null || cameras.Contains((string)f["sourceId"])) && (asked == null || asked.Count == 0 || asked.Contains((string)f["sourceId"]))
                    && (long)f["time"] >= from && (to == 0 || (long)f["time"] <= to))
                .Select(f => new JObject
                {
                    ["id"] = f["id"], ["type"] = 0, ["camera"] = f["sourceId"], ["file"] = f["imageData"], ["time"] = f["time"], ["file_bg"] = f["imageData"],
                    ["score"] = FaceMatch.Score((string)image["data"], (string)f["photo"]) / 100
                })
                .Where(h => (double)h["score"] >= threshold).OrderByDescending(h => (double)h["score"]).ToList();
        }

        /// <summary>
        /// Searches by face: all cameras (paging in the URL), or one camera, district or area (id and paging beside
        /// the relayed param); the area search groups the hits by camera.
        /// </summary>
        private static JObject Search(Store store, Match target, Request relay)
        {
            var scope = target.Groups[1].Value;
            var paged = scope.Length > 0 && char.IsDigit(scope[0]);
            int page = paged ? int.Parse(scope, CultureInfo.InvariantCulture) : int.Parse(relay.Get("pageIndex") ?? "1", CultureInfo.InvariantCulture);
            int size = paged ? int.Parse(target.Groups[2].Value, CultureInfo.InvariantCulture) : int.Parse(relay.Get("pageSize") ?? "20", CultureInfo.InvariantCulture);
            var hits = Hits(store, Param(relay), paged ? null : CamerasUnder(store, scope == "station" ? "area" : scope, relay.Get("id")));
            if (hits == null)
            {
                return Fail("检索图片不存在");
            }
            var shown = hits.Skip((Math.Max(page, 1) - 1) * size).Take(size).ToList();
            var maxPage = (hits.Count + size - 1) / size;
            if (scope != "station")
            {
                return Body(new JArray(shown), hits.Count, maxPage);
            }
            var stations = shown.GroupBy(h => (string)h["camera"]).Select(g => new JObject
            {
                ["camera"] = Items(store, "cameras").FirstOrDefault(c => (string)c["id"] == g.Key), ["faceResult"] = new JArray(g)
            });
            return Body(new JArray(stations), hits.Count, maxPage);
        }

        /// <summary>
        /// How many hits a face search has in all, per camera, per area (station) and per district.
        /// </summary>
        private static JObject Statistic(Store store, Match target, Request relay)
        {
            var search = Param(relay);
            var hits = Hits(store, search, null);
            if (hits == null)
            {
                return Fail("检索图片不存在");
            }
            Func<Func<JObject, string>, JObject> count = key => new JObject(hits.GroupBy(key).Where(g => g.Key != null).Select(g => new JProperty(g.Key, g.Count())));
            Func<JObject, JToken> camera = h => Items(store, "cameras").FirstOrDefault(c => (string)c["id"] == (string)h["camera"]);
            Func<JObject, string> station = h => (string)camera(h)?["stationId"];
            return Body(new JObject
            {
                ["total"] = hits.Count, ["cameraStatistic"] = count(h => (string)h["camera"]), ["stationStatistic"] = count(station),
                ["districtStatistic"] = count(h => (string)Items(store, "areas").FirstOrDefault(a => (string)a["id"] == station(h))?["districtId"]),
                ["startTime"] = Millis((string)search["starttime"]), ["endTime"] = Millis((string)search["endtime"])
            }, hits.Count, 1);
        }

        /// <summary>
        /// The captures under a zone node (nodeId, nodeType) or of sourceId/sourceIds, in the time range, newest
        /// first; paging in the URL.
        /// </summary>
        private static JObject Query(Store store, Match target, Request relay)
        {
            var query = Param(relay);
            int page = int.Parse(target.Groups[1].Value, CultureInfo.InvariantCulture), size = int.Parse(target.Groups[2].Value, CultureInfo.InvariantCulture);
            var sources = (query["sourceIds"] as JArray)?.Select(s => (string)s).ToList() ?? new List<string>();
            var cameras = !string.IsNullOrEmpty((string)query["nodeType"]) ? CamerasUnder(store, (string)query["nodeType"], (string)query["nodeId"])
                : new HashSet<string>(sources.Count > 0 ? sources : new List<string> { (string)query["sourceId"] });
            long from = Millis((string)query["starttime"]), to = Millis((string)query["endtime"]);
            var found = Items(store, "faces").Where(f => cameras.Contains((string)f["sourceId"]) && (long)f["time"] >= from && (to == 0 || (long)f["time"] <= to))
                .OrderByDescending(f => (long)f["time"]).ToList();
            return Body(new JArray(found.Skip((Math.Max(page, 1) - 1) * size).Take(size).Select(Captured)), found.Count, (found.Count + size - 1) / size);
        }

        /// <summary>
        /// {SourceId (camera), StartTime, EndTime}: a page of that camera's captures as face records; errCode 1 for an
        /// unknown camera.
        /// </summary>
        private static JObject FaceRecords(Store store, JObject request, int page, int size)
        {
            var camera = (string)request["SourceId"];
            if (Items(store, "cameras").All(c => (string)c["id"] != camera))
            {
                return Fail("摄像机不存在: " + camera);
            }
            Func<string, long> millis = name => request[name] == null ? 0 : new DateTimeOffset((DateTime)request[name]).ToUnixTimeMilliseconds();
            long from = millis("StartTime"), to = millis("EndTime");
            var found = Items(store, "faces").Where(f => (string)f["sourceId"] == camera && (long)f["time"] >= from && (to == 0 || (long)f["time"] <= to))
                .OrderByDescending(f => (long)f["time"]).ToList();
            var records = found.Skip((page - 1) * size).Take(size).Select(f => new JObject { ["cameraId"] = f["sourceId"], ["imageUri"] = f["imageData"] });
            return Body(new JObject { ["sourceCode"] = camera, ["faceInfo"] = new JArray(records) }, found.Count, (found.Count + size - 1) / size);
        }
    }
}
