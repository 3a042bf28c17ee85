// Stand-in for the vehicle endpoints that VehicleTrackService calls: the 3A server's vehicle dictionaries and its
// recognition of a vehicle from an uploaded picture, and the traffic police server's dictionaries by kind.
// Data: area "vehicleTrack" (dataDic: lists by name, policeDictionaries, vehicles with their photo, uploads).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// The 3A vehicle replies are {"RetCode":1 on success, 0 otherwise,"Msg":..,"Data":..}; the traffic police one
    /// is {"erroCode":0 on success,"msg":..,"total_count":..,"results":[..]}.
    /// </summary>
    public class VehicleTrackHandlers : IHandlerSet
    {
        /// <summary>
        /// A recognised vehicle's photo must match the upload at least this much (percent).
        /// </summary>
        private const double MinScore = 90;

        /// <summary>
        /// Registers the paths (3A ones behind a session).
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/vehicle/getDataDic.do", r => Result(1, "成功", store.Area("vehicleTrack")["dataDic"]));
            router.Add("/AAA/xEye/car/searchVehicleByImage.do", r => Upload(store, r));
            router.Add("/AAA/xEye/car/searchbyimage.do", r => Recognise(store, r));
            router.Add("/police/getInfoDictionaryByKind", r => PoliceDictionaries(store, r), false);
        }

        /// <summary>
        /// Keeps the Base64 picture under its Uuid; RetCode 0 for a missing id or a picture that is not Base64.
        /// </summary>
        private static Reply Upload(Store store, Request request)
        {
            string uuid = request.Get("Uuid");
            string image = request.Get("Image");
            if (string.IsNullOrEmpty(uuid) || FaceMatch.Decode(image) == null)
            {
                return Result(0, "图片无效");
            }
            var area = store.Area("vehicleTrack");
            var uploads = area["uploads"] as JObject ?? (JObject)(area["uploads"] = new JObject());
            uploads[uuid] = image;
            return Result(1, "成功");
        }

        /// <summary>
        /// The vehicle whose photo best matches the picture uploaded under Uuid (without its photo), or null Data
        /// when none matches; RetCode 0 when nothing was uploaded under that id.
        /// </summary>
        private static Reply Recognise(Store store, Request request)
        {
            var area = store.Area("vehicleTrack");
            string image = (string)(area["uploads"] as JObject)?[request.Get("Uuid") ?? ""];
            if (image == null)
            {
                return Result(0, "图片不存在");
            }
            var best = (area["vehicles"] as JArray ?? new JArray()).OfType<JObject>()
                .Select(v => new { v, score = FaceMatch.Score(image, (string)v["photo"]) })
                .Where(x => x.score >= MinScore)
                .OrderByDescending(x => x.score)
                .Select(x => (JObject)x.v.DeepClone())
                .FirstOrDefault();
            best?.Remove("photo");
            return Result(1, "成功", best);
        }

        /// <summary>
        /// The entries whose kind is one of the comma-separated "kind"; erroCode 1 without a kind.
        /// </summary>
        private static Reply PoliceDictionaries(Store store, Request request)
        {
            var kinds = (request.Get("kind") ?? "").Split(',').Where(k => k.Length > 0).ToList();
            if (kinds.Count == 0)
            {
                return Reply.Json(new JObject { ["erroCode"] = 1, ["msg"] = "参数错误" });
            }
            var found = (store.Area("vehicleTrack")["policeDictionaries"] as JArray ?? new JArray())
                .Where(d => kinds.Contains((string)d["kind"])).ToList();
            return Reply.Json(new JObject { ["erroCode"] = 0, ["msg"] = "成功", ["total_count"] = found.Count, ["results"] = new JArray(found) });
        }

        private static Reply Result(int retCode, string msg, JToken data = null)
        {
            return Reply.Json(new JObject { ["RetCode"] = retCode, ["Msg"] = msg, ["Data"] = data });
        }
    }
}
