// Stand-in for the 3A server's label, platform-tree and camera-tree endpoints that AAAService (labels,
// label camera list, platform list, count and online count) and ChannelServerContext (channel list,
// folder list, protobuf tree pages, search, POI groups, camera details and renaming) call.
// Data: area "camera" (labels, folders, cameras, pois), read through CameraData.
using System.Collections.Generic;
using System.Linq;
using Com.Xh.XEye.Authority.Camera.Bean;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Labels, the platform tree and its cameras; all behind a session. Camera lists hold only the
    /// cameras the user may see (CameraData.Visible) that pass the request's filters (CameraData.Filtered).
    /// </summary>
    public class CameraTreeHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the label and tree paths; the protobuf pages check the session themselves.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/label/getShowLabels.do", r => Reply.Ok("MarkList", new JArray(CameraData.List(store, "labels"))));
            router.Add("/AAA/xEye/label/getSublevelLabels.do", r => SublevelLabels(store, r));
            router.Add("/AAA/xEye/channel/getLabelChannelList.do", r => LabelChannelList(store, r));
            router.Add("/AAA/xEye/channel/getPlatformCount.do", r => PlatformOrgs(store, r));
            router.Add("/AAA/xEye/channel/getPlatformOnlineCount.do", r => OnlineCount(store, r));
            router.Add("/AAA/xEye/channel/getPlatformListProto.do", r => TreePage(store, r, false), false);
            router.Add("/AAA/xEye/channel/getPlatformListNewsProto.do", r => TreePage(store, r, true), false);
            router.Add("/AAA/xEye/user/getChannelList.do", r => ChannelList(store, r));
            router.Add("/AAA/xEye/channel/getChannelByName.do", r => Search(store, r));
            router.Add("/AAA/xEye/poi/getAllKeyPointPoiProto.do", r => Reply.Ok("Result", new JArray(CameraData.List(store, "pois"))));
            router.Add("/AAA/xEye/poi/getPoiCameras.do", r => PoiCameras(store, r));
            router.Add("/AAA/xEye/channel/getCameraInfoById.do", r => Detail(store, r));
            router.Add("/AAA/xEye/channel/updateCameraName.do", r => Rename(store, r));
        }

        /// <summary>
        /// The folder a request names ("PlatformId", else "Id"; absent or "0": the root, as "0"), or null when unknown.
        /// </summary>
        private static string FolderId(Store store, Request request)
        {
            var id = request.Get("PlatformId") ?? request.Get("Id");
            if (string.IsNullOrEmpty(id) || id == "0")
            {
                return "0";
            }
            return CameraData.Folders(store).Any(f => (string)f["id"] == id) ? id : null;
        }

        /// <summary>
        /// {"UserId","LableId"}: "MarkList", the labels right below it; "002" for an unknown label.
        /// </summary>
        private static Reply SublevelLabels(Store store, Request request)
        {
            var id = request.Get("LableId");
            var labels = CameraData.List(store, "labels").ToList();
            if (!labels.Any(l => (string)l["Id"] == id))
            {
                return Reply.Envelope("002", "标签不存在");
            }
            return Reply.Ok("MarkList", new JArray(labels.Where(l => (string)l["Pid"] == id)));
        }

        /// <summary>
        /// {"UserId","institutionid","Keyword","LabelIds","PageNo","PageSize"}: "PageResult", one page of
        /// the cameras of that org and below (any org when absent).
        /// </summary>
        private static Reply LabelChannelList(Store store, Request request)
        {
            var org = request.Get("institutionid");
            var cameras = CameraData.Filtered(store, request)
                .Where(c => string.IsNullOrEmpty(org) || CameraData.InOrg(store, (string)c["orgid"], org))
                .ToList();
            int pageNo, pageSize, pages;
            var page = CameraData.Page(cameras, request, out pageNo, out pageSize, out pages);
            var result = new JObject
            {
                ["PageNum"] = pageNo,
                ["Pages"] = pages,
                ["PageSize"] = pageSize,
                ["Total"] = cameras.Count,
                ["Flag"] = pageNo < pages,
                ["List"] = new JArray(page.Select(c => CameraData.Json(store, c)))
            };
            return Reply.Ok("PageResult", result);
        }

        /// <summary>
        /// {"UserId","PlatformId", filters}: "result", the orgs (with the orgs above them) that hold the
        /// matching cameras of that folder; "002" for an unknown folder.
        /// </summary>
        private static Reply PlatformOrgs(Store store, Request request)
        {
            var folder = FolderId(store, request);
            if (folder == null)
            {
                return Reply.Envelope("002", "平台不存在");
            }
            var orgIds = CameraData.Filtered(store, request)
                .Where(c => folder == "0" || CameraData.InFolder(store, c, folder))
                .Select(c => (string)c["orgid"]).Distinct().ToList();
            var orgs = ((JArray)store.Area("org")["orgs"]).OfType<JObject>()
                .Where(o => orgIds.Any(id => CameraData.InOrg(store, id, (string)o["Id"])))
                .Select(o => new JObject { ["Id"] = o["Id"], ["Pid"] = o["Pid"], ["Name"] = o["Name"] });
            return Reply.Ok("result", new JArray(orgs));
        }

        /// <summary>
        /// {"UserId","PlatformId", filters}: "count" and "onlineCount" of the cameras in that folder and
        /// below, msg "success"; "002" for an unknown folder.
        /// </summary>
        private static Reply OnlineCount(Store store, Request request)
        {
            var folder = FolderId(store, request);
            if (folder == null)
            {
                return Reply.Envelope("002", "平台不存在");
            }
            var cameras = CameraData.Filtered(store, request)
                .Where(c => folder == "0" || CameraData.InFolder(store, c, folder)).ToList();
            var json = new JObject
            {
                ["retCode"] = "000",
                ["msg"] = "success",
                ["count"] = cameras.Count,
                ["onlineCount"] = cameras.Count(c => (int)c["camerastatus"] == 1)
            };
            return Reply.Json(json);
        }

        /// <summary>
        /// Protobuf PlatforReturnMsg for {"UserId","PlatformId","PageNo","PageSize", filters}: the folders
        /// right below that folder with their camera counts, and one page of the matching cameras right in it.
        /// The older path leaves out the folders' newer fields (mdev_type, polygon). A search (a keyword or
        /// "SearchType" and no folder) answers no folders and one page of every matching camera. Without a
        /// session: retCode "005"; for an unknown folder: "002"; neither has a page.
        /// </summary>
        private static Reply TreePage(Store store, Request request, bool news)
        {
            if (request.UserId == null)
            {
                return CameraData.Proto(new PlatforReturnMsg { RetCode = "005", Msg = "会话已过期，请重新登录" });
            }
            var folder = FolderId(store, request);
            if (folder == null)
            {
                return CameraData.Proto(new PlatforReturnMsg { RetCode = "002", Msg = "目录不存在" });
            }
            var cameras = CameraData.Filtered(store, request).ToList();
            var search = string.IsNullOrEmpty(request.Get("PlatformId") ?? request.Get("Id"))
                && (!string.IsNullOrEmpty(request.Get("keyword")) || CameraData.Number(request, "searchType") != 0);
            var reply = new PlatforReturnMsg { RetCode = "000", Msg = "成功" };
            foreach (var child in CameraData.Folders(store).Where(f => !search && (string)f["pid"] == folder).OrderBy(f => (int)f["orderkey"]))
            {
                var bean = CameraData.Bean(store, child, cameras);
                if (!news)
                {
                    bean.MdevType = 0;
                    bean.Polygon = "";
                }
                reply.PlatformList.Add(bean);
            }
            var here = cameras.Where(c => search || (string)c["pid"] == folder).ToList();
            int pageNo, pageSize, pages;
            var page = CameraData.Page(here, request, out pageNo, out pageSize, out pages);
            reply.PageResult = new PageResult { Total = here.Count, PageNum = pageNo, PageSize = pageSize, Pages = pages, Size = page.Count };
            reply.PageResult.List.AddRange(page.Select(c => CameraData.Bean(store, c)));
            return CameraData.Proto(reply);
        }

        /// <summary>
        /// A folder as a JSON XHCameraGroupInfo, with the counts of the given cameras below it.
        /// </summary>
        private static JObject Group(Store store, JObject folder, List<JObject> cameras)
        {
            var bean = CameraData.Bean(store, folder, cameras);
            var hasChild = CameraData.Folders(store).Any(f => (string)f["pid"] == bean.Id);
            return new JObject
            {
                ["Id"] = bean.Id,
                ["Name"] = bean.Name,
                ["InstitutionId"] = bean.Orgid,
                ["Count"] = bean.Count,
                ["OnlineCount"] = bean.OnlineCount,
                ["IsChild"] = hasChild ? "1" : "0"
            };
        }

        /// <summary>
        /// {"Id"} (a folder; the user's filters too): "PlatformList", the folders right below it, and
        /// "PageResult.List", the cameras right in it; "002" for an unknown folder.
        /// </summary>
        private static Reply ChannelList(Store store, Request request)
        {
            var folder = FolderId(store, request);
            if (folder == null)
            {
                return Reply.Envelope("002", "目录不存在");
            }
            var cameras = CameraData.Filtered(store, request).ToList();
            var json = new JObject
            {
                ["retCode"] = "000",
                ["msg"] = "成功",
                ["PageResult"] = new JObject
                {
                    ["List"] = new JArray(cameras.Where(c => (string)c["pid"] == folder).Select(c => CameraData.Json(store, c)))
                },
                ["PlatformList"] = new JArray(CameraData.Folders(store).Where(f => (string)f["pid"] == folder)
                    .OrderBy(f => (int)f["orderkey"]).Select(f => Group(store, f, cameras)))
            };
            return Reply.Json(json);
        }

        /// <summary>
        /// {"UserId","Id"}: "Result", the cameras of the POI folder Id that the user may see.
        /// </summary>
        private static Reply PoiCameras(Store store, Request request)
        {
            var poi = CameraData.List(store, "pois").FirstOrDefault(p => (string)p["ID"] == request.Get("Id"));
            var ids = poi?["cameras"]?.Values<string>().ToList() ?? new List<string>();
            return Reply.Ok("Result", new JArray(CameraData.Cameras(store)
                .Where(c => ids.Contains((string)c["id"]) && CameraData.Visible(store, CameraData.UserId(request), c))
                .Select(c => CameraData.Json(store, c))));
        }

        /// <summary>
        /// {"UserId","Keyword", filters,"PageNo","PageSize"}: "pageResult", one page of the matching cameras.
        /// </summary>
        private static Reply Search(Store store, Request request)
        {
            var cameras = CameraData.Filtered(store, request).ToList();
            int pageNo, pageSize, pages;
            var page = CameraData.Page(cameras, request, out pageNo, out pageSize, out pages);
            var result = new JObject
            {
                ["CurrentPage"] = pageNo,
                ["Flag"] = pageNo < pages ? "1" : "0",
                ["PageSize"] = pageSize,
                ["TotalSize"] = cameras.Count,
                ["ResultList"] = new JArray(page.Select(c => CameraData.Json(store, c)))
            };
            return Reply.Ok("pageResult", result);
        }

        /// <summary>
        /// {"Id"}: "CamerainfosVo", the camera's details (stored ones plus name, codes, org, position and
        /// address); "002" for a camera the user can't see.
        /// </summary>
        private static Reply Detail(Store store, Request request)
        {
            var camera = CameraData.Camera(store, request.Get("Id"));
            if (camera == null || !CameraData.Visible(store, CameraData.UserId(request), camera))
            {
                return Reply.Envelope("002", "镜头不存在或无权限");
            }
            var detail = (JObject)camera["detail"].DeepClone();
            detail["cameraName"] = camera["cameraName"];
            detail["cameraCode"] = camera["cameraCode"];
            detail["deviceChanId"] = camera["deviceChanId"];
            detail["gb_CODE"] = camera["GB_CODE"];
            detail["currentip"] = camera["onvif"]?["Ip"];
            detail["orgName"] = store.Find("org", "orgs", "Id", (string)camera["orgid"])?["Name"];
            detail["jwd"] = (string)camera["PX"] + "," + (string)camera["PY"];
            detail["cameraAddress"] = camera["CameraAddress"];
            return Reply.Ok("CamerainfosVo", detail);
        }

        /// <summary>
        /// {"Id","CameraName"[,"Aliasname"]}: renames the camera; "002" for an unknown camera or an empty name.
        /// </summary>
        private static Reply Rename(Store store, Request request)
        {
            var camera = CameraData.Camera(store, request.Get("Id"));
            var name = request.Get("CameraName");
            if (camera == null || string.IsNullOrWhiteSpace(name))
            {
                return Reply.Envelope("002", "镜头不存在或名称为空");
            }
            camera["cameraName"] = name;
            if (request.Get("Aliasname") != null)
            {
                camera["aliasname"] = request.Get("Aliasname");
            }
            return Reply.Ok();
        }
    }
}
