// Stand-in for the static face server (/faceRecog/...) that FaceRecognitionService calls, and for the
// gatekeeper relay (/supp/httpClient) that GateKeeperService posts to off the police network: the relay
// hands the "params" form field to the face endpoint that APP_URL names. Data: area "face".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Static face 1:N (upload, search), red list, confirmations, 1:1 compare and the config data.
    /// Replies carry "rtn" ("000" success, "002" bad parameters) and "message"; no session needed.
    /// </summary>
    public class FaceHandlers : IHandlerSet
    {
        private readonly Dictionary<string, Func<Store, JObject, JObject>> _face = new Dictionary<string, Func<Store, JObject, JObject>>(StringComparer.OrdinalIgnoreCase)
        {
            ["/faceRecog/faceApp/getDate"] = ConfigData,
            ["/faceRecog/faceApp/uploadImage"] = Upload,
            ["/faceRecog/faceApp/AppsearchFaces"] = Search,
            ["/faceRecog/faceApp/redList"] = RedList,
            ["/faceRecog/faceApp/comfirmFace"] = Confirm,
            ["/faceRecog/faceApp/newComfirm"] = NewConfirm,
            ["/faceRecog/compar/image"] = Compare
        };

        /// <summary>
        /// Registers the face paths and the gatekeeper relay.
        /// </summary>
        public void Register(Router router, Store store)
        {
            foreach (var pair in _face)
            {
                var answer = pair.Value;
                router.Add(pair.Key, r => Reply.Json(answer(store, r.Json ?? new JObject())), false);
            }
            router.Add("/supp/httpClient", r => Relay(store, r), false);
        }

        /// <summary>
        /// Form "params"=json, "APP_URL"=face URL (plus APP_NAME/VERSION/DEVICE): the face endpoint's answer;
        /// 404 for a URL that is not a face endpoint.
        /// </summary>
        private Reply Relay(Store store, Request request)
        {
            var form = HttpUtility.ParseQueryString(request.Body);
            Uri target;
            Func<Store, JObject, JObject> answer;
            if (!Uri.TryCreate(form["APP_URL"], UriKind.Absolute, out target) || !_face.TryGetValue(Router.Normalize(target.AbsolutePath), out answer))
            {
                var reply = Reply.Envelope("404", "网关不转发此地址: " + form["APP_URL"]);
                reply.Status = 404;
                return reply;
            }
            var json = form["params"];
            return Reply.Json(answer(store, string.IsNullOrWhiteSpace(json) ? new JObject() : JObject.Parse(json)));
        }

        private static JObject Result(string rtn, string message)
        {
            return new JObject { ["rtn"] = rtn, ["message"] = message };
        }

        private static JObject Table(Store store, string name)
        {
            var face = store.Area("face");
            return face[name] as JObject ?? (JObject)(face[name] = new JObject());
        }

        /// <summary>
        /// The data sources and platforms to choose from, and the config version.
        /// </summary>
        private static JObject ConfigData(Store store, JObject request)
        {
            var face = store.Area("face");
            Func<string, JArray> items = key => new JArray(face[key].Select(i => new JObject { ["code"] = i["code"], ["name"] = i["name"], ["select"] = false }));
            var result = Result("000", "成功");
            result["config"] = face["configVersion"];
            result["DataSource"] = items("dataSources");
            result["PlatformId"] = items("platforms");
            return result;
        }

        /// <summary>
        /// {FacePic, OrgPic} (Base64): keeps them under a new guid.
        /// </summary>
        private static JObject Upload(Store store, JObject request)
        {
            if (FaceMatch.Decode((string)request["FacePic"]) == null)
            {
                return Result("002", "抠脸图为空或不是Base64");
            }
            var guid = Guid.NewGuid().ToString("N");
            Table(store, "uploads")[guid] = new JObject { ["FacePic"] = request["FacePic"], ["OrgPic"] = request["OrgPic"] };
            var result = Result("000", "上传成功");
            result["guid"] = guid;
            return result;
        }

        /// <summary>
        /// {guid, PlatformID, DataSource (codes, comma-separated), TopPic, SEX}: the people of those sources
        /// ranked by likeness to the uploaded face, TopPic of them; kept for the confirmations.
        /// </summary>
        private static JObject Search(Store store, JObject request)
        {
            var guid = (string)request["guid"];
            var upload = Table(store, "uploads")[guid ?? ""];
            var platformId = (string)request["PlatformID"];
            if (upload == null || store.Find("face", "platforms", "code", platformId) == null)
            {
                return Result("002", "图片或平台不存在");
            }
            var sources = ((string)request["DataSource"] ?? "").Split(',');
            var sex = (string)request["SEX"];
            int top;
            if (!int.TryParse((string)request["TopPic"], out top) || top <= 0)
            {
                top = 10;
            }
            var members = store.Area("face")["people"].OfType<JObject>()
                .Where(p => sources.Contains((string)p["dataSource"]) && (string.IsNullOrEmpty(sex) || sex == (string)p["sex"]))
                .Select(p => new { p, score = FaceMatch.Score((string)upload["FacePic"], (string)p["photo"]) })
                .OrderByDescending(x => x.score).Take(top)
                .Select((x, i) => new JObject
                {
                    ["id"] = x.p["id"], ["age"] = x.p["age"], ["dataSource"] = x.p["dataSource"], ["idCard"] = x.p["idCard"],
                    ["name"] = x.p["name"], ["picture"] = x.p["photo"], ["sex"] = x.p["sex"], ["redList"] = x.p["redList"],
                    ["score"] = x.score.ToString(CultureInfo.InvariantCulture), ["topPicNo"] = (i + 1).ToString(CultureInfo.InvariantCulture)
                });
            var result = Result("000", "成功");
            result["guid"] = guid;
            result["platformId"] = platformId;
            result["Memberlist"] = new JArray(members);
            Table(store, "searches")[guid] = result.DeepClone();
            return result;
        }

        /// <summary>
        /// {Id, UserName}: the person if on the red list, else "002".
        /// </summary>
        private static JObject RedList(Store store, JObject request)
        {
            var person = store.Find("face", "people", "id", (string)request["Id"]);
            if (person == null || (string)person["redList"] != "1")
            {
                return Result("002", "不是红名单人员");
            }
            var result = Result("000", "成功");
            result["idCard"] = person["idCard"];
            result["name"] = person["name"];
            result["dataSource"] = person["dataSource"];
            return result;
        }

        /// <summary>
        /// The member at a 1-based position of a search's results, or null.
        /// </summary>
        private static JToken Member(Store store, string guid, string platformId, string position)
        {
            var search = Table(store, "searches")[guid ?? ""];
            int index;
            if (search == null || (platformId != null && platformId != (string)search["platformId"]) || !int.TryParse(position, out index))
            {
                return null;
            }
            return search["Memberlist"].FirstOrDefault(m => (string)m["topPicNo"] == index.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// {GUID, FLAG, USERID, IDCARD, infolist{TopPicIndex, PlatformID}}: records the hit; "ok" on success.
        /// </summary>
        private static JObject Confirm(Store store, JObject request)
        {
            var info = request["infolist"] ?? new JObject();
            var member = Member(store, (string)request["GUID"], (string)info["PlatformID"], (string)info["TopPicIndex"]);
            if (member == null)
            {
                return Result("002", "参数异常");
            }
            AddConfirm(store, (string)request["GUID"], (string)request["USERID"], member);
            return Result("000", "ok");
        }

        /// <summary>
        /// {Guid, IdCard, UserId, Flag, Data[{PlatformId, Index, Similarity}]}: records each hit.
        /// </summary>
        private static JObject NewConfirm(Store store, JObject request)
        {
            var guid = (string)request["Guid"];
            var members = (request["Data"] as JArray ?? new JArray()).Select(d => Member(store, guid, (string)d["PlatformId"], (string)d["Index"])).ToList();
            if (members.Count == 0 || members.Contains(null))
            {
                return Result("002", "比中信息不存在");
            }
            members.ForEach(m => AddConfirm(store, guid, (string)request["UserId"], m));
            return Result("000", "确认成功");
        }

        private static void AddConfirm(Store store, string guid, string userId, JToken member)
        {
            Rows.Table(store, "face", "confirms").Add(new JObject { ["guid"] = guid, ["userId"] = userId, ["personId"] = member["id"], ["idCard"] = member["idCard"] });
        }

        /// <summary>
        /// {sourceImg, comparImg} (Base64): their likeness as "score".
        /// </summary>
        private static JObject Compare(Store store, JObject request)
        {
            if (FaceMatch.Decode((string)request["sourceImg"]) == null || FaceMatch.Decode((string)request["comparImg"]) == null)
            {
                return Result("002", "比对图片为空或不是Base64");
            }
            var result = Result("000", "成功");
            result["score"] = FaceMatch.Score((string)request["sourceImg"], (string)request["comparImg"]).ToString(CultureInfo.InvariantCulture);
            return result;
        }
    }
}
