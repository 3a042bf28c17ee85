// Stand-in for the urban face platform (/facePlatform/...) that UrbanFaceService calls: token login, platforms
// and libraries, the jumps to its recognition pages, face cut-out, upload, 1:N, 1:1, confirm, ID-card photo,
// dynamic people search, big image, org tree and control tasks. Data: area "urbanFace".
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Replies carry "code" ("000" success) and "msg". Every call but the token login carries the token in its
    /// body; an unknown token answers "004" ("607" on the v2 upload, whose replies use "message").
    /// </summary>
    public class UrbanFaceHandlers : IHandlerSet
    {
        private const string Prefix = "/facePlatform/";

        /// <summary>
        /// Registers the urban face paths; none needs a 3A session.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add(Prefix + "v2/face/apiAuthorty", r => Reply.Json(Token(store, r.Json ?? new JObject())), false);
            router.Add(Prefix + "v2/face/uploadImage", r => Reply.Json(Known(store, r.Json) ? Upload(store, r.Json) : new JObject { ["code"] = "607", ["message"] = "token已失效" }), false);
            Add(router, store, "faceRecog/getManufactor", (s, q) => Code("000", "成功", "result", new JObject { ["dataSource"] = s.Area("urbanFace")["libraries"], ["platforms"] = s.Area("urbanFace")["platforms"] }));
            Add(router, store, "api/staticRecog", (s, q) => Jump(s, q, "staticRecog", "modCode", "searchImmedia"));
            Add(router, store, "api/dynamicRecog", (s, q) => Jump(s, q, "dynamicRecog", "modCode", "searchImmedia", "startTime", "endTime", "threshold"));
            Add(router, store, "api/faceSearch", (s, q) => Jump(s, q, null, "type", "searchImmedia"));
            Add(router, store, "faceRecog/cutFace", CutFace);
            Add(router, store, "faceRecog/face1VN", OneVsN);
            Add(router, store, "faceRecog/newComfirm", Confirm);
            Add(router, store, "faceRecog/face1V1", OneVsOne);
            Add(router, store, "faceRecog/findImageByIdCard", IdCardPhoto);
            Add(router, store, "faceDt/peopleSearch", PeopleSearch);
            Add(router, store, "faceDt/getBigImgInfo", BigImage);
            Add(router, store, "faceDt/getOrgTree", (s, q) => Code("000", "成功", "data", s.Area("urbanFace")["orgTree"]));
            Add(router, store, "task/searchInfo", SearchTasks);
            Add(router, store, "task/findTaskById", FindTask);
            Add(router, store, "task/addTask", (s, q) => SaveTask(s, q, null));
            Add(router, store, "task/editTask", (s, q) => SaveTask(s, q, Task(s, (string)q["Id"])));
            Add(router, store, "task/delTask", (s, q) => EachTask(s, q, (tasks, t) => tasks.Remove(t)));
            Add(router, store, "task/stopTask", (s, q) => EachTask(s, q, (tasks, t) => { t["status"] = 2; t["taskStatus"] = "已终止"; }));
        }

        private static void Add(Router router, Store store, string path, Func<Store, JObject, JObject> answer)
        {
            router.Add(Prefix + path, r => Reply.Json(Known(store, r.Json) ? answer(store, r.Json) : Code("004", "token已失效")), false);
        }

        private static JObject Code(string code, string msg, string key = null, JToken payload = null)
        {
            var json = new JObject { ["code"] = code, ["msg"] = msg };
            if (key != null)
            {
                json[key] = payload;
            }
            return json;
        }

        private static JObject Table(Store store, string name)
        {
            var area = store.Area("urbanFace");
            return area[name] as JObject ?? (JObject)(area[name] = new JObject());
        }

        private static bool Known(Store store, JObject request)
        {
            var token = (string)request?["token"];
            return token != null && Table(store, "tokens")[token] != null;
        }

        /// <summary>
        /// {userName, passWord} of an account, or {sessionId} of a live 3A session: a new token (code "200").
        /// </summary>
        private static JObject Token(Store store, JObject request)
        {
            var sessionUser = store.SessionUser((string)request["sessionId"]);
            var account = store.Find("urbanFace", "accounts", "userName", (string)request["userName"]);
            var user = sessionUser ?? ((string)account?["passWord"] == (string)request["passWord"] ? (string)account?["userName"] : null);
            if (user == null)
            {
                return new JObject { ["code"] = "401", ["message"] = "账号、密码或会话无效" };
            }
            var token = Guid.NewGuid().ToString("N");
            var expires = DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            Table(store, "tokens")[token] = new JObject { ["user"] = user, ["expires"] = expires };
            return new JObject { ["code"] = "200", ["message"] = "成功", ["token"] = token, ["expires"] = expires };
        }

        /// <summary>
        /// {base64}: the faces found, the whole picture being taken as one face; "002" when it is no picture.
        /// </summary>
        private static JObject CutFace(Store store, JObject request)
        {
            var picture = (string)request["base64"];
            return FaceMatch.Decode(picture) == null ? Code("002", "未检测到人脸") : Code("000", "成功", "faceList", new JArray(picture));
        }

        /// <summary>
        /// {imageData, and the fields given}: keeps the picture as an upload (a 1:N can use its guid) and answers the
        /// address of the platform's page with the upload and those fields, or without a page the guid; "002" when
        /// imageData is no picture.
        /// </summary>
        private static JObject Jump(Store store, JObject request, string page, params string[] fields)
        {
            var picture = (string)request["imageData"];
            if (FaceMatch.Decode(picture) == null)
            {
                return Code("002", "图片为空或不是Base64");
            }
            var guid = Keep(store, picture);
            if (page == null)
            {
                return Code("000", "成功", "guid", guid);
            }
            var query = string.Concat(fields.Select(f => "&" + f + "=" + Uri.EscapeDataString((string)request[f] ?? "")));
            return Code("000", "成功", "url", "http://127.0.0.1:" + store.Port + Prefix + page + "?guid=" + guid + query);
        }

        /// <summary>
        /// {base64, type}: keeps the picture; "staticId" names it for 1:N.
        /// </summary>
        private static JObject Upload(Store store, JObject request)
        {
            var picture = (string)request["base64"];
            if (FaceMatch.Decode(picture) == null)
            {
                return new JObject { ["code"] = "602", ["message"] = "图片为空或不是Base64" };
            }
            return new JObject { ["code"] = "200", ["message"] = "成功", ["staticId"] = Keep(store, picture) };
        }

        /// <summary>
        /// Keeps a picture as an upload under a new guid, which 1:N reads; returns the guid.
        /// </summary>
        private static string Keep(Store store, string picture)
        {
            var id = Guid.NewGuid().ToString("N");
            Table(store, "uploads")[id] = picture;
            return id;
        }

        /// <summary>
        /// {guid, platformId (comma-separated), libids (comma-separated, empty = all), limit}: the library people
        /// ranked by likeness; "result" the ranked list, "merge" the same with one entry per platform.
        /// </summary>
        private static JObject OneVsN(Store store, JObject request)
        {
            var guid = (string)request["guid"];
            var picture = (string)Table(store, "uploads")[guid ?? ""];
            if (picture == null)
            {
                return Code("002", "图片不存在，请先上传");
            }
            var libs = ((string)request["libids"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var platforms = ((string)request["platformId"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => store.Find("urbanFace", "platforms", "platformId", p)).Where(p => p != null).ToList();
            int limit;
            if (!int.TryParse((string)request["limit"], out limit) || limit <= 0)
            {
                limit = 10;
            }
            var ranked = store.Area("urbanFace")["people"].OfType<JObject>()
                .Where(p => libs.Length == 0 || libs.Contains((string)p["libid"]))
                .Select(p => new { p, score = FaceMatch.Score(picture, (string)p["photo"]).ToString(CultureInfo.InvariantCulture) })
                .OrderByDescending(x => double.Parse(x.score, CultureInfo.InvariantCulture)).Take(limit)
                .Select((x, i) => new JObject
                {
                    ["picurl"] = x.p["picurl"], ["libname"] = store.Find("urbanFace", "libraries", "libid", (string)x.p["libid"])?["libname"],
                    ["idcard"] = x.p["idcard"], ["id"] = x.p["id"], ["sex"] = x.p["sex"], ["name"] = x.p["name"], ["age"] = x.p["age"],
                    ["similarity"] = x.score, ["sequence"] = i + 1,
                    ["rhInfo"] = new JArray(platforms.Select(p => new JObject { ["platformname"] = p["platformName"], ["similarity"] = x.score, ["sequence"] = i + 1 }))
                }).ToList();
            Table(store, "searches")[guid] = new JArray(ranked);
            var reply = Code("000", "成功", "result", new JArray(ranked));
            reply["guid"] = guid;
            reply["finish"] = true;
            reply["merge"] = new JArray(ranked);
            return reply;
        }

        /// <summary>
        /// {guid, idcard, index, similarity}: confirms the hit at that 1-based index of a 1:N, whose ID-card
        /// number must match.
        /// </summary>
        private static JObject Confirm(Store store, JObject request)
        {
            var hit = Table(store, "searches")[(string)request["guid"] ?? ""]?.FirstOrDefault(m => (string)m["sequence"] == (string)request["index"]);
            if (hit == null || (string)hit["idcard"] != (string)request["idcard"])
            {
                return Code("002", "比中信息不存在");
            }
            Rows.Table(store, "urbanFace", "confirms").Add(new JObject { ["guid"] = request["guid"], ["idcard"] = request["idcard"], ["similarity"] = request["similarity"] });
            return Code("000", "确认成功");
        }

        /// <summary>
        /// {sourceImg, comparImg}: their likeness as one platform sees it, one entry per platform.
        /// </summary>
        private static JObject OneVsOne(Store store, JObject request)
        {
            string a = (string)request["sourceImg"], b = (string)request["comparImg"];
            if (FaceMatch.Decode(a) == null || FaceMatch.Decode(b) == null)
            {
                return Code("002", "比对图片为空或不是Base64");
            }
            var score = FaceMatch.Score(a, b).ToString(CultureInfo.InvariantCulture);
            return Code("000", "成功", "info", new JArray(store.Area("urbanFace")["platforms"].Select(p => new JObject { ["name"] = p["platformName"], ["similarity"] = score })));
        }

        /// <summary>
        /// {idcard}: the person's photo (Base64); "002" for no such person or photo.
        /// </summary>
        private static JObject IdCardPhoto(Store store, JObject request)
        {
            var photo = (string)store.Find("urbanFace", "people", "idcard", (string)request["idcard"])?["photo"];
            return string.IsNullOrEmpty(photo) ? Code("002", "未找到该身份证的照片") : Code("000", "成功", "base64", photo);
        }

        /// <summary>
        /// {base64Img, threshold (percent), startTime, endTime, videos, page, number}: the captures of those cameras
        /// in that time alike enough, best first; "list" is the page of them.
        /// </summary>
        private static JObject PeopleSearch(Store store, JObject request)
        {
            double threshold;
            double.TryParse((string)request["threshold"], NumberStyles.Float, CultureInfo.InvariantCulture, out threshold);
            var videos = (request["videos"] as JArray)?.Select(v => (string)v).ToList();
            string from = (string)request["startTime"] ?? "", to = (string)request["endTime"] ?? "";
            var found = store.Area("urbanFace")["captures"].OfType<JObject>()
                .Where(c => (videos == null || videos.Count == 0 || videos.Contains((string)c["videoSerial"]))
                    && string.CompareOrdinal((string)c["captureTime"], from) >= 0 && (to.Length == 0 || string.CompareOrdinal((string)c["captureTime"], to) <= 0))
                .Select(c => new { c, score = FaceMatch.Score((string)request["base64Img"], (string)c["face"]) })
                .Where(x => x.score >= threshold).OrderByDescending(x => x.score).ToList();
            int page = Math.Max(1, (int?)request["page"] ?? 1), number = Math.Max(1, (int?)request["number"] ?? 10);
            var list = new JArray(found.Skip((page - 1) * number).Take(number).Select(x => new JObject
            {
                ["videoSerial"] = x.c["videoSerial"], ["imgUrl"] = x.c["imgUrl"], ["imgGuid"] = x.c["imgGuid"], ["cameraName"] = x.c["cameraName"],
                ["score"] = x.score.ToString(CultureInfo.InvariantCulture), ["captureTime"] = x.c["captureTime"], ["facePosition"] = x.c["facePosition"], ["px"] = x.c["px"], ["py"] = x.c["py"]
            }));
            return Code("000", "成功", "result", new JObject
            {
                ["list"] = list, ["total"] = found.Count.ToString(CultureInfo.InvariantCulture),
                ["totalPage"] = ((found.Count + number - 1) / number).ToString(CultureInfo.InvariantCulture), ["number"] = number, ["page"] = page
            });
        }

        /// <summary>
        /// {imgGuid}: the capture's scene picture, as Base64 (type 2) when kept, else as its URL (type 1).
        /// </summary>
        private static JObject BigImage(Store store, JObject request)
        {
            var capture = store.Find("urbanFace", "captures", "imgGuid", (string)request["imgGuid"]);
            if (capture == null)
            {
                return Code("002", "抓拍不存在");
            }
            var picture = (string)capture["bigImg"];
            return Code("000", "成功", "result", string.IsNullOrEmpty(picture)
                ? new JObject { ["img"] = capture["bigImgUrl"], ["type"] = 1 }
                : new JObject { ["img"] = picture, ["type"] = 2 });
        }

        private static JArray Tasks(Store store)
        {
            return Rows.Table(store, "urbanFace", "tasks");
        }

        private static JObject Task(Store store, string id)
        {
            return Tasks(store).OfType<JObject>().FirstOrDefault(t => id != null && (string)t["id"] == id);
        }

        /// <summary>
        /// {page, number, keywords (in the name), type, grade, status, startTime, endTime}: a page of the tasks that
        /// match every filter given.
        /// </summary>
        private static JObject SearchTasks(Store store, JObject request)
        {
            Func<string, string> get = name => string.IsNullOrEmpty((string)request[name]) ? null : (string)request[name];
            var found = Tasks(store).OfType<JObject>().Where(t =>
                (get("keywords") == null || ((string)t["name"]).Contains(get("keywords")))
                && (get("type") == null || get("type") == (string)t["nature"]) && (get("grade") == null || get("grade") == (string)t["grade"])
                && (get("status") == null || get("status") == (string)t["status"])
                && (get("startTime") == null || string.CompareOrdinal((string)t["endtime"], get("startTime")) >= 0)
                && (get("endTime") == null || string.CompareOrdinal((string)t["starttime"], get("endTime")) <= 0)).ToList();
            int page, number;
            page = int.TryParse(get("page"), out page) && page > 0 ? page : 1;
            number = int.TryParse(get("number"), out number) && number > 0 ? number : 10;
            return Code("000", "成功", "result", new JObject
            {
                ["total"] = found.Count, ["totalPage"] = (found.Count + number - 1) / number, ["page"] = page, ["number"] = number,
                ["list"] = new JArray(found.Skip((page - 1) * number).Take(number))
            });
        }

        /// <summary>
        /// {Id}: the task; "002" when unknown.
        /// </summary>
        private static JObject FindTask(Store store, JObject request)
        {
            var task = Task(store, (string)request["Id"]);
            return task == null ? Code("002", "布控任务不存在") : Code("000", "成功", "result", task);
        }

        /// <summary>
        /// Adds a task (existing null) or changes the given fields of one; a task needs a name and a known Id to edit.
        /// </summary>
        private static JObject SaveTask(Store store, JObject request, JObject existing)
        {
            var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if ((existing == null && request["Id"] != null) || (existing == null && string.IsNullOrEmpty((string)request["name"])))
            {
                return Code("002", existing == null && request["Id"] != null ? "布控任务不存在" : "任务名称不能为空");
            }
            var task = existing;
            if (task == null)
            {
                task = new JObject { ["id"] = Rows.NextId(store, "urbanFace", "nextTaskId"), ["status"] = 1, ["taskStatus"] = "布控中", ["createtime"] = now };
                Tasks(store).Add(task);
            }
            foreach (var field in new[] { "name", "areaId", "username", "ajbh", "gjjsr", "grade", "context", "kuids", "cameras", "threshold" })
            {
                if (request[field] != null && request[field].Type != JTokenType.Null)
                {
                    task[field] = request[field];
                }
            }
            foreach (var pair in new[] { new[] { "startTime", "starttime" }, new[] { "endTime", "endtime" }, new[] { "type", "nature" } })
            {
                if (request[pair[0]] != null && request[pair[0]].Type != JTokenType.Null)
                {
                    task[pair[1]] = request[pair[0]];
                }
            }
            task["updatetime"] = now;
            return Code("000", "成功");
        }

        /// <summary>
        /// {ids} (comma-separated): applies the change to each known task; "002" when none is known.
        /// </summary>
        private static JObject EachTask(Store store, JObject request, Action<JArray, JObject> change)
        {
            var tasks = Tasks(store);
            var found = ((string)request["ids"] ?? "").Split(',').Select(id => Task(store, id.Trim())).Where(t => t != null).ToList();
            found.ForEach(t => change(tasks, t));
            return found.Count == 0 ? Code("002", "布控任务不存在") : Code("000", "成功");
        }
    }
}
