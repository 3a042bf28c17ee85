// Stand-in for the 3A server's camera store: cameras, folders (the platform tree), labels and POI groups
// as the camera endpoints read them. Data: area "camera"; orgs and users from areas "org" and "auth".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Com.Xh.XEye.Authority.Camera.Bean;
using Google.Protobuf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Reads and shapes the camera data. A camera is visible to a user when its org lies in the
    /// subtree of the user's org (InstitutionId); camerastatus 1 means online.
    /// </summary>
    public static class CameraData
    {
        private static readonly JsonParser Parser = new JsonParser(JsonParser.Settings.Default.WithIgnoreUnknownFields(true));

        /// <summary>
        /// The keys of a stored camera that only the stand-in reads.
        /// </summary>
        private static readonly string[] Private = { "labels", "account", "onvif", "detail" };

        /// <summary>
        /// One list of the camera data ("labels", "folders", "cameras", "pois"); a store without it fails
        /// the request (HTTP 500).
        /// </summary>
        public static IEnumerable<JObject> List(Store store, string name)
        {
            return ((JArray)store.Area("camera")[name]).OfType<JObject>();
        }

        /// <summary>
        /// All cameras.
        /// </summary>
        public static IEnumerable<JObject> Cameras(Store store)
        {
            return List(store, "cameras");
        }

        /// <summary>
        /// All folders of the platform tree.
        /// </summary>
        public static IEnumerable<JObject> Folders(Store store)
        {
            return List(store, "folders");
        }

        /// <summary>
        /// A camera by id, or null.
        /// </summary>
        public static JObject Camera(Store store, string id)
        {
            return Cameras(store).FirstOrDefault(c => (string)c["id"] == id);
        }

        /// <summary>
        /// The user a request acts for: its "userid" field (any case), else the session's user.
        /// </summary>
        public static string UserId(Request request)
        {
            return request.Get("userid") ?? request.UserId;
        }

        /// <summary>
        /// Whether the org lies in the subtree of the given org.
        /// </summary>
        public static bool InOrg(Store store, string orgId, string rootId)
        {
            for (int depth = 0; orgId != null && depth < 64; depth++)
            {
                if (orgId == rootId)
                {
                    return true;
                }
                orgId = (string)store.Find("org", "orgs", "Id", orgId)?["Pid"];
            }
            return false;
        }

        /// <summary>
        /// Whether the user may see the camera; an unknown user sees none.
        /// </summary>
        public static bool Visible(Store store, string userId, JObject camera)
        {
            var user = store.Find("auth", "users", "Id", userId);
            return user != null && InOrg(store, (string)camera["orgid"], (string)user["InstitutionId"]);
        }

        /// <summary>
        /// The folders from the root down to the given folder (empty for an unknown one).
        /// </summary>
        public static List<JObject> FolderPath(Store store, string folderId)
        {
            var path = new List<JObject>();
            var folder = Folders(store).FirstOrDefault(f => (string)f["id"] == folderId);
            while (folder != null && path.Count < 64)
            {
                path.Insert(0, folder);
                folder = Folders(store).FirstOrDefault(f => (string)f["id"] == (string)folder["pid"]);
            }
            return path;
        }

        /// <summary>
        /// Whether the camera lies in the folder or below it.
        /// </summary>
        public static bool InFolder(Store store, JObject camera, string folderId)
        {
            return FolderPath(store, (string)camera["pid"]).Any(f => (string)f["id"] == folderId);
        }

        /// <summary>
        /// The cameras the request's user may see that pass its filters: "keyword" (in name, alias, code or
        /// GB code), "constCategoryId", "cameraQuality", "cameraType" (0 or absent: any; each digit one
        /// value, e.g. 23: 2 or 3), "MdevType" (the device type; 0 or absent: any) and "labelIds" (comma-joined: any of them).
        /// </summary>
        public static IEnumerable<JObject> Filtered(Store store, Request request)
        {
            var userId = UserId(request);
            var keyword = request.Get("keyword");
            var type = request.Get("MdevType");
            var labels = (request.Get("labelIds") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return Cameras(store).Where(c => Visible(store, userId, c)
                && (string.IsNullOrEmpty(keyword) || new[] { "cameraName", "aliasname", "cameraCode", "GB_CODE" }.Any(k => ((string)c[k] ?? "").Contains(keyword)))
                && Matches(request, "constCategoryId", c["constcategoryid"])
                && Matches(request, "cameraQuality", c["cameraquality"])
                && Matches(request, "cameraType", c["cameraType"])
                && (string.IsNullOrEmpty(type) || type == "0" || type == (string)c["mdev_type"])
                && (labels.Length == 0 || c["labels"].Any(l => labels.Contains((string)l))));
        }

        private static bool Matches(Request request, string field, JToken value)
        {
            var wanted = request.Get(field);
            return string.IsNullOrEmpty(wanted) || wanted == "0" || wanted.Any(digit => digit.ToString() == (string)value);
        }

        /// <summary>
        /// A camera as the 3A JSON sends it (XHCameraInfo): the stored fields plus orgName,
        /// platform_id (the root folder) and type 2.
        /// </summary>
        public static JObject Json(Store store, JObject camera)
        {
            var json = (JObject)camera.DeepClone();
            foreach (var key in Private)
            {
                json.Remove(key);
            }
            json["orgName"] = store.Find("org", "orgs", "Id", (string)camera["orgid"])?["Name"];
            json["platform_id"] = (string)FolderPath(store, (string)camera["pid"]).FirstOrDefault()?["id"];
            json["type"] = 2;
            return json;
        }

        /// <summary>
        /// A camera as the protobuf CameraBean (the JSON fields bear the message's field names; the others are left out).
        /// </summary>
        public static CameraBean Bean(Store store, JObject camera)
        {
            return Parser.Parse<CameraBean>(Json(store, camera).ToString(Formatting.None));
        }

        /// <summary>
        /// A folder as the protobuf PlatformBean, with the count and online count of the given cameras below it.
        /// </summary>
        public static PlatformBean Bean(Store store, JObject folder, IEnumerable<JObject> cameras)
        {
            var below = cameras.Where(c => InFolder(store, c, (string)folder["id"])).ToList();
            var json = (JObject)folder.DeepClone();
            json["count"] = below.Count;
            json["onlineCount"] = below.Count(c => (int)c["camerastatus"] == 1);
            return Parser.Parse<PlatformBean>(json.ToString(Formatting.None));
        }

        /// <summary>
        /// A 1-based page of rows ("pageNo", "pageSize"; a size of 0 or less gives all rows on page 1).
        /// </summary>
        public static List<T> Page<T>(IList<T> rows, Request request, out int pageNo, out int pageSize, out int pages)
        {
            pageNo = Math.Max(1, Number(request, "pageNo"));
            pageSize = Number(request, "pageSize");
            if (pageSize <= 0)
            {
                pageSize = Math.Max(rows.Count, 1);
            }
            pages = (rows.Count + pageSize - 1) / pageSize;
            return rows.Skip((pageNo - 1) * pageSize).Take(pageSize).ToList();
        }

        /// <summary>
        /// An integer field of the request, 0 when absent.
        /// </summary>
        public static int Number(Request request, string field)
        {
            int value;
            return int.TryParse(request.Get(field), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// A protobuf body.
        /// </summary>
        public static Reply Proto(IMessage message)
        {
            return new Reply { ContentType = "application/x-protobuf", Body = message.ToByteArray() };
        }
    }
}
