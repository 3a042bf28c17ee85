// Stand-in for the 3A server's video-wall endpoints (screen/..., decoder/..., preplan/..., screencamera/...)
// that ScreenPlanServerContext calls. Data: area "wall": screens (with the UserIds that see them and isEdit),
// decoders and decoderChannels (Deviceid = the screen, resp. the decoder), plans (pre-plans of a screen,
// Deviceid; seen by their UserId, or by all when IsShare is 1), splitScreens (planid), planCameras
// (Id, PlanId, CameraId of the camera store, area "camera") and running (the plan started on each screen).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Screens, split screens, decoders, pre-plans and their cameras; all behind a session. Every body
    /// carries "UserId" ("002" for an unknown user); replies use the keys of the client's JSON models:
    /// "ScreenList" (screens or splits), "PreplanList", "PlanCamList", "data" (cameras), "Result".
    /// </summary>
    public class WallHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the video-wall paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            Add(router, store, "screen/getScreenList.do", Screens);
            Add(router, store, "screen/getSplitScreenList.do", SplitScreens);
            Add(router, store, "screen/addSplitScreen.do", AddSplitScreen);
            Add(router, store, "screen/saveWholeSplitScreen/v.do", AddPreplan);
            Add(router, store, "screen/updateSplitScreen.do", UpdateSplitScreens);
            Add(router, store, "screen/insertWholeSplitScreen.do", InsertWholeSplitScreen);
            Add(router, store, "screen/deleteSplitScreen.do", DeleteSplitScreen);
            Add(router, store, "decoder/getDecoderList.do", Decoders);
            Add(router, store, "decoder/getDecoderChannelList.do", DecoderChannels);
            Add(router, store, "preplan/getPreplanList.do", Preplans);
            Add(router, store, "preplan/getAllPreplanList.do", Preplans);
            Add(router, store, "preplan/addPreplan/v.do", AddPreplan);
            Add(router, store, "preplan/updatePreplan.do", UpdatePreplan);
            Add(router, store, "preplan/deletePreplan.do", DeletePreplan);
            Add(router, store, "screencamera/getScreenCameraList.do", ScreenCameras);
            Add(router, store, "screencamera/addScreenCamera.do", AddScreenCamera);
            Add(router, store, "screencamera/updateScreenCamera.do", UpdateScreenCamera);
            Add(router, store, "screencamera/deleteScreenCamera.do", DeleteScreenCamera);
            Add(router, store, "preplan/getCameras.do", PlanCameras);
            Add(router, store, "preplan/addCameras.do", AddPlanCameras);
            Add(router, store, "preplan/deleteCameras.do", DeletePlanCameras);
            Add(router, store, "preplan/startPlanToScreen.do", StartPlan);
            Add(router, store, "preplan/endPlanToScreen.do", EndPlan);
            Add(router, store, "screen/getUserDecodeInfo.do", DecodeInfo);
        }

        private static void Add(Router router, Store store, string path, Func<Store, Request, string, Reply> handler)
        {
            router.Add("/AAA/xEye/" + path, r =>
            {
                var userId = r.Get("UserId");
                return Rows.IsUser(store, userId) ? handler(store, r, userId) : Reply.Envelope("002", "用户不存在");
            });
        }

        private static Reply NotFound(string what)
        {
            return Reply.Envelope("002", what + "不存在");
        }

        private static bool Sees(JObject screen, string userId)
        {
            return (screen["UserIds"] as JArray)?.Any(u => (string)u == userId) == true;
        }

        private static JObject Screen(Store store, string userId, string screenId)
        {
            return Rows.All(store, "wall", "screens").FirstOrDefault(s => Rows.Field(s, "Id") == screenId && Sees(s, userId));
        }

        /// <summary>
        /// A plan on a screen the user sees: the user's own, or (unless own) a shared one.
        /// </summary>
        private static JObject Plan(Store store, string userId, string planId, bool own)
        {
            var plan = Rows.Find(store, "wall", "plans", "Id", planId);
            bool mine = plan != null && Rows.Field(plan, "UserId") == userId;
            return plan != null && Screen(store, userId, Rows.Field(plan, "Deviceid")) != null && (mine || !own && Rows.Field(plan, "IsShare") == "1") ? plan : null;
        }

        /// <summary>
        /// A split as stored: its plan in "planid", its cameras as the ids in "channelId".
        /// </summary>
        private static JObject SplitRow(JObject split, string planId)
        {
            var row = (JObject)split.DeepClone();
            var channels = row.GetValue("Channels", StringComparison.OrdinalIgnoreCase) as JArray;
            if (channels != null)
            {
                Rows.Set(row, "channelId", string.Join(",", channels.OfType<JObject>().Select(c => Rows.Field(c, "Id"))));
            }
            foreach (var name in new[] { "Channels", "UserId", "PlanId" })
            {
                row.Properties().Where(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).ToList().ForEach(p => p.Remove());
            }
            row["planid"] = planId;
            Rows.EnsureId(row);
            return row;
        }

        /// <summary>
        /// A split as sent: its cameras in "Channels" ({"Id"} each).
        /// </summary>
        private static JObject SplitOut(JObject row)
        {
            var split = (JObject)row.DeepClone();
            var ids = (Rows.Field(row, "channelId") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            split["Channels"] = new JArray(ids.Select(id => new JObject { ["Id"] = id }));
            return split;
        }

        private static JArray SplitsOf(Store store, string planId)
        {
            int no;
            var splits = Rows.All(store, "wall", "splitScreens").Where(s => Rows.Field(s, "planid") == planId)
                .OrderBy(s => int.TryParse(Rows.Field(s, "virscreenno"), out no) ? no : 0);
            return new JArray(splits.Select(SplitOut));
        }

        /// <summary>
        /// {"UserId"}: "ScreenList" the screens the user sees, each with its decoders as getDecoderList gives
        /// them ("decoderInfo") and their output channels ("Info": DecoderAisleId, DecoderId, DecoderName and
        /// DecoderOutType, the channel's name).
        /// </summary>
        private static Reply Screens(Store store, Request request, string userId)
        {
            var screens = Rows.All(store, "wall", "screens").Where(s => Sees(s, userId)).Select(s =>
            {
                var screen = (JObject)s.DeepClone();
                screen.Remove("UserIds");
                var decoders = DecodersOf(store, Rows.Field(s, "Id")).ToList();
                screen["decoderInfo"] = new JArray(decoders);
                screen["Info"] = new JArray(decoders.SelectMany(d => ChannelsOf(store, d, "out")
                    .Select(c => new JObject { ["DecoderAisleId"] = c["Id"], ["DecoderId"] = d["Id"], ["DecoderName"] = d["Name"], ["DecoderOutType"] = c["Name"] })));
                return screen;
            });
            return Reply.Ok("ScreenList", new JArray(screens));
        }

        /// <summary>
        /// {"UserId","PlanId"}: "ScreenList" the plan's splits by virscreenno.
        /// </summary>
        private static Reply SplitScreens(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), false);
            return plan == null ? NotFound("预案") : Reply.Ok("ScreenList", SplitsOf(store, Rows.Field(plan, "Id")));
        }

        /// <summary>
        /// {"UserId","PlanId", split fields}: adds a split to the user's plan; "ScreenList" the new split.
        /// </summary>
        private static Reply AddSplitScreen(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), true);
            if (plan == null)
            {
                return NotFound("预案");
            }
            var row = SplitRow(request.Json, Rows.Field(plan, "Id"));
            Rows.Table(store, "wall", "splitScreens").Add(row);
            return Reply.Ok("ScreenList", new JArray(SplitOut(row)));
        }

        /// <summary>
        /// {"UserId","ScreenList"}: changes each split (by id) of the user's plans; none when one is unknown.
        /// </summary>
        private static Reply UpdateSplitScreens(Store store, Request request, string userId)
        {
            var changes = Rows.Array(request, "ScreenList").OfType<JObject>()
                .Select(c => Tuple.Create(c, Rows.Find(store, "wall", "splitScreens", "id", Rows.Field(c, "id")))).ToList();
            if (changes.Any(c => c.Item2 == null || Plan(store, userId, Rows.Field(c.Item2, "planid"), true) == null))
            {
                return NotFound("分屏");
            }
            foreach (var change in changes)
            {
                Rows.Merge(change.Item2, SplitRow(change.Item1, Rows.Field(change.Item2, "planid")));
            }
            return Reply.Ok("ScreenList", new JArray(changes.Select(c => SplitOut(c.Item2))));
        }

        /// <summary>
        /// {"UserId","PlanId","ScreenList"}: replaces all splits of the user's plan; "ScreenList" the new ones.
        /// </summary>
        private static Reply InsertWholeSplitScreen(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), true);
            if (plan == null)
            {
                return NotFound("预案");
            }
            var planId = Rows.Field(plan, "Id");
            Rows.All(store, "wall", "splitScreens").Where(s => Rows.Field(s, "planid") == planId).ToList().ForEach(s => s.Remove());
            foreach (JObject split in Rows.Array(request, "ScreenList"))
            {
                Rows.Table(store, "wall", "splitScreens").Add(SplitRow(split, planId));
            }
            return Reply.Ok("ScreenList", SplitsOf(store, planId));
        }

        /// <summary>
        /// {"UserId","Id"}: removes a split of the user's plan.
        /// </summary>
        private static Reply DeleteSplitScreen(Store store, Request request, string userId)
        {
            var split = Rows.Find(store, "wall", "splitScreens", "id", request.Get("Id"));
            if (split == null || Plan(store, userId, Rows.Field(split, "planid"), true) == null)
            {
                return NotFound("分屏");
            }
            split.Remove();
            return Reply.Ok();
        }

        /// <summary>
        /// {"UserId","Deviceid"}: "Result" the decoders of that screen (of all the user sees without it),
        /// each with its input channels in "InputChannels".
        /// </summary>
        private static Reply Decoders(Store store, Request request, string userId)
        {
            var screenId = request.Get("Deviceid");
            if (screenId != null && Screen(store, userId, screenId) == null)
            {
                return NotFound("电视墙");
            }
            var screens = Rows.All(store, "wall", "screens").Where(s => Sees(s, userId) && (screenId == null || Rows.Field(s, "Id") == screenId));
            return Reply.Ok("Result", new JArray(screens.SelectMany(s => DecodersOf(store, Rows.Field(s, "Id")))));
        }

        /// <summary>
        /// The decoders of a screen, each with its input channels in "InputChannels".
        /// </summary>
        private static IEnumerable<JObject> DecodersOf(Store store, string screenId)
        {
            return Rows.All(store, "wall", "decoders").Where(d => Rows.Field(d, "Deviceid") == screenId).Select(d =>
            {
                var decoder = (JObject)d.DeepClone();
                decoder["InputChannels"] = new JArray(ChannelsOf(store, d, "in"));
                return decoder;
            });
        }

        /// <summary>
        /// The channels of a decoder of one type ("in" or "out").
        /// </summary>
        private static IEnumerable<JObject> ChannelsOf(Store store, JObject decoder, string type)
        {
            return Rows.All(store, "wall", "decoderChannels").Where(c => Rows.Field(c, "Deviceid") == Rows.Field(decoder, "Id") && Rows.Field(c, "Type") == type);
        }

        /// <summary>
        /// {"UserId","DecoderId"}: "Result" the decoder's input and output channels.
        /// </summary>
        private static Reply DecoderChannels(Store store, Request request, string userId)
        {
            var decoder = Rows.Find(store, "wall", "decoders", "Id", request.Get("DecoderId"));
            if (decoder == null || Screen(store, userId, Rows.Field(decoder, "Deviceid")) == null)
            {
                return NotFound("解码器");
            }
            return Reply.Ok("Result", new JArray(Rows.All(store, "wall", "decoderChannels").Where(c => Rows.Field(c, "Deviceid") == Rows.Field(decoder, "Id"))));
        }

        /// <summary>
        /// {"UserId","Deviceid"}: "PreplanList" the plans the user sees on that screen (on every screen
        /// without Deviceid).
        /// </summary>
        private static Reply Preplans(Store store, Request request, string userId)
        {
            var screenId = request.Get("Deviceid");
            if (screenId != null && Screen(store, userId, screenId) == null)
            {
                return NotFound("电视墙");
            }
            var plans = Rows.All(store, "wall", "plans").Where(p => (screenId == null || Rows.Field(p, "Deviceid") == screenId)
                && Plan(store, userId, Rows.Field(p, "Id"), false) != null);
            return Reply.Ok("PreplanList", new JArray(plans));
        }

        /// <summary>
        /// {"UserId", plan fields, "ScreenList"?, "CameraIds"?}: a new plan of the user on screen Deviceid,
        /// with its splits and cameras (also the save-as of a whole plan); "PreplanList" the new plan.
        /// "001" without a name.
        /// </summary>
        private static Reply AddPreplan(Store store, Request request, string userId)
        {
            var plan = Rows.Body(request, "ScreenList", "CameraIds");
            if (Screen(store, userId, Rows.Field(plan, "Deviceid")) == null)
            {
                return NotFound("电视墙");
            }
            if (string.IsNullOrEmpty(Rows.Field(plan, "Planname")))
            {
                return Reply.Envelope("001", "预案名称不能为空");
            }
            var planId = Rows.EnsureId(plan);
            Rows.Set(plan, "UserId", userId);
            Rows.Table(store, "wall", "plans").Add(plan);
            foreach (JObject split in Rows.Array(request, "ScreenList"))
            {
                Rows.Table(store, "wall", "splitScreens").Add(SplitRow(split, planId));
            }
            LinkCameras(store, planId, Rows.Array(request, "CameraIds"));
            return Reply.Ok("PreplanList", new JArray(plan));
        }

        /// <summary>
        /// {"UserId","Id", plan fields}: changes the user's plan (not its screen); "PreplanList" the plan.
        /// </summary>
        private static Reply UpdatePreplan(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("Id"), true);
            if (plan == null)
            {
                return NotFound("预案");
            }
            Rows.Merge(plan, request.Json, "Id", "UserId", "Deviceid", "ScreenList", "CameraIds");
            return Reply.Ok("PreplanList", new JArray(plan));
        }

        /// <summary>
        /// {"UserId","Id"}: removes the user's plan with its splits, cameras and run.
        /// </summary>
        private static Reply DeletePreplan(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("Id"), true);
            if (plan == null)
            {
                return NotFound("预案");
            }
            var planId = Rows.Field(plan, "Id");
            foreach (var table in new[] { "splitScreens", "planCameras", "running" })
            {
                Rows.All(store, "wall", table).Where(r => Rows.Field(r, "planid") == planId).ToList().ForEach(r => r.Remove());
            }
            plan.Remove();
            return Reply.Ok();
        }

        /// <summary>
        /// Links cameras to a plan (each once).
        /// </summary>
        private static void LinkCameras(Store store, string planId, JArray cameraIds)
        {
            foreach (var cameraId in cameraIds.Select(c => (string)c).Distinct())
            {
                if (!Rows.All(store, "wall", "planCameras").Any(r => Rows.Field(r, "PlanId") == planId && Rows.Field(r, "CameraId") == cameraId))
                {
                    Rows.Table(store, "wall", "planCameras").Add(new JObject { ["Id"] = Guid.NewGuid().ToString("N"), ["PlanId"] = planId, ["CameraId"] = cameraId });
                }
            }
        }

        /// <summary>
        /// {"UserId","PlanId"}: "PlanCamList" the plan's camera links.
        /// </summary>
        private static Reply ScreenCameras(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), false);
            return plan == null ? NotFound("预案") : Reply.Ok("PlanCamList", new JArray(Rows.All(store, "wall", "planCameras").Where(r => Rows.Field(r, "PlanId") == Rows.Field(plan, "Id"))));
        }

        /// <summary>
        /// {"UserId","PlanId","CameraId"}: links a known camera to the user's plan; "PlanCamList" the link.
        /// </summary>
        private static Reply AddScreenCamera(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), true);
            if (plan == null || CameraData.Camera(store, request.Get("CameraId")) == null)
            {
                return NotFound("预案或镜头");
            }
            var link = new JObject { ["Id"] = request.Get("Id") ?? Guid.NewGuid().ToString("N"), ["PlanId"] = Rows.Field(plan, "Id"), ["CameraId"] = request.Get("CameraId") };
            Rows.Table(store, "wall", "planCameras").Add(link);
            return Reply.Ok("PlanCamList", new JArray(link));
        }

        /// <summary>
        /// {"UserId","Id","CameraId"}: puts another known camera into a link of the user's plan.
        /// </summary>
        private static Reply UpdateScreenCamera(Store store, Request request, string userId)
        {
            var link = Rows.Find(store, "wall", "planCameras", "Id", request.Get("Id"));
            if (link == null || Plan(store, userId, Rows.Field(link, "PlanId"), true) == null || CameraData.Camera(store, request.Get("CameraId")) == null)
            {
                return NotFound("预案镜头");
            }
            Rows.Set(link, "CameraId", request.Get("CameraId"));
            return Reply.Ok("PlanCamList", new JArray(link));
        }

        /// <summary>
        /// {"UserId","Id"}: removes a camera link of the user's plan.
        /// </summary>
        private static Reply DeleteScreenCamera(Store store, Request request, string userId)
        {
            var link = Rows.Find(store, "wall", "planCameras", "Id", request.Get("Id"));
            if (link == null || Plan(store, userId, Rows.Field(link, "PlanId"), true) == null)
            {
                return NotFound("预案镜头");
            }
            link.Remove();
            return Reply.Ok();
        }

        /// <summary>
        /// {"UserId","PlanId"}: "data" the plan's cameras (camera records).
        /// </summary>
        private static Reply PlanCameras(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), false);
            if (plan == null)
            {
                return NotFound("预案");
            }
            var cameras = Rows.All(store, "wall", "planCameras").Where(r => Rows.Field(r, "PlanId") == Rows.Field(plan, "Id"))
                .Select(r => CameraData.Camera(store, Rows.Field(r, "CameraId"))).Where(c => c != null).Select(c => CameraData.Json(store, c));
            return Reply.Ok("data", new JArray(cameras));
        }

        /// <summary>
        /// {"UserId","PlanId","CameraIds"}: links known cameras to the user's plan; none when one is unknown.
        /// </summary>
        private static Reply AddPlanCameras(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), true);
            var cameraIds = Rows.Array(request, "CameraIds");
            if (plan == null || cameraIds.Any(c => CameraData.Camera(store, (string)c) == null))
            {
                return NotFound("预案或镜头");
            }
            LinkCameras(store, Rows.Field(plan, "Id"), cameraIds);
            return Reply.Ok();
        }

        /// <summary>
        /// {"UserId","PlanId","CameraIds"}: unlinks those cameras from the user's plan; "002" when none was linked.
        /// </summary>
        private static Reply DeletePlanCameras(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), true);
            var cameraIds = Rows.Array(request, "CameraIds").Select(c => (string)c).ToList();
            var links = plan == null ? null : Rows.All(store, "wall", "planCameras")
                .Where(r => Rows.Field(r, "PlanId") == Rows.Field(plan, "Id") && cameraIds.Contains(Rows.Field(r, "CameraId"))).ToList();
            if (links == null || links.Count == 0)
            {
                return NotFound("预案镜头");
            }
            links.ForEach(r => r.Remove());
            return Reply.Ok();
        }

        /// <summary>
        /// {"UserId","Deviceid","PlanId"}: runs a plan of that screen on it, in place of the one running.
        /// </summary>
        private static Reply StartPlan(Store store, Request request, string userId)
        {
            var plan = Plan(store, userId, request.Get("PlanId"), false);
            var screenId = request.Get("Deviceid");
            if (plan == null || Rows.Field(plan, "Deviceid") != screenId)
            {
                return NotFound("预案");
            }
            Rows.All(store, "wall", "running").Where(r => Rows.Field(r, "Deviceid") == screenId).ToList().ForEach(r => r.Remove());
            Rows.Table(store, "wall", "running").Add(new JObject { ["Deviceid"] = screenId, ["planid"] = Rows.Field(plan, "Id"), ["UserId"] = userId });
            return Reply.Ok();
        }

        /// <summary>
        /// {"UserId","Deviceid","PlanId"}: stops that plan on that screen; "002" when it is not running.
        /// </summary>
        private static Reply EndPlan(Store store, Request request, string userId)
        {
            var run = Rows.All(store, "wall", "running").FirstOrDefault(r => Rows.Field(r, "Deviceid") == request.Get("Deviceid")
                && Rows.Field(r, "planid") == request.Get("PlanId") && Screen(store, userId, Rows.Field(r, "Deviceid")) != null);
            if (run == null)
            {
                return NotFound("运行中的预案");
            }
            run.Remove();
            return Reply.Ok();
        }

        /// <summary>
        /// {"UserId"}: "Result" per screen the user sees: Deviceid, the running PlanId ("" if none) and IsExecute (1/0).
        /// </summary>
        private static Reply DecodeInfo(Store store, Request request, string userId)
        {
            var info = Rows.All(store, "wall", "screens").Where(s => Sees(s, userId)).Select(s =>
            {
                var run = Rows.Find(store, "wall", "running", "Deviceid", Rows.Field(s, "Id"));
                return new JObject { ["Deviceid"] = Rows.Field(s, "Id"), ["PlanId"] = run == null ? "" : Rows.Field(run, "planid"), ["IsExecute"] = run == null ? 0 : 1 };
            });
            return Reply.Ok("Result", new JArray(info));
        }
    }
}
