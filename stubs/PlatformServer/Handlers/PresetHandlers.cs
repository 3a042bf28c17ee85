// Stand-in for the 3A server's PTZ preset endpoints (presetHasPoint/...) that PtzPresetServerContext
// calls; presets are set through the common table endpoint (table 12). Data: area "preset" (presets:
// ID, CameraID, PresetNo, PresetName, Is_Guard_Position).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Presets of a camera and its guard position; all behind a session.
    /// </summary>
    public class PresetHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the preset paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/presetHasPoint/getPresetHPList.do", r => List(store, r));
            router.Add("/AAA/xEye/presetHasPoint/deletePresethp.do", r => Delete(store, r));
            router.Add("/AAA/xEye/presetHasPoint/setGuardPosition.do", r => SetGuard(store, r));
        }

        private static int Number(JObject preset)
        {
            int no;
            return int.TryParse(Rows.Field(preset, "PresetNo"), out no) ? no : 0;
        }

        /// <summary>
        /// {"CameraID","UserID"}: "presetHasPointList" the camera's presets by PresetNo; "001" without CameraID.
        /// </summary>
        private static Reply List(Store store, Request request)
        {
            var cameraId = request.Get("CameraID");
            if (string.IsNullOrEmpty(cameraId))
            {
                return Reply.Envelope("001", "镜头编号不能为空");
            }
            var presets = Rows.All(store, "preset", "presets").Where(p => Rows.Field(p, "CameraID") == cameraId).OrderBy(Number);
            return Reply.Ok("presetHasPointList", new JArray(presets));
        }

        /// <summary>
        /// {"CameraID","UserID","PresetNo"}: removes that preset; "002" when there is none.
        /// </summary>
        private static Reply Delete(Store store, Request request)
        {
            var preset = Rows.All(store, "preset", "presets").FirstOrDefault(p => Rows.Field(p, "CameraID") == request.Get("CameraID")
                && Rows.Field(p, "PresetNo") == request.Get("PresetNo"));
            if (preset == null)
            {
                return Reply.Envelope("002", "预置位不存在");
            }
            preset.Remove();
            return Reply.Ok();
        }

        /// <summary>
        /// {"CameraID","UserID","ID","Flag"}: Flag below 0 clears the preset's guard mark, any other
        /// makes it the camera's only guard position; "002" for an unknown preset.
        /// </summary>
        private static Reply SetGuard(Store store, Request request)
        {
            var cameraId = request.Get("CameraID");
            var presets = Rows.All(store, "preset", "presets").Where(p => Rows.Field(p, "CameraID") == cameraId).ToList();
            var preset = presets.FirstOrDefault(p => Rows.Field(p, "ID") == request.Get("ID"));
            if (preset == null)
            {
                return Reply.Envelope("002", "预置位不存在");
            }
            int flag;
            if (!int.TryParse(request.Get("Flag"), out flag) || flag >= 0)
            {
                presets.ForEach(p => Rows.Set(p, "Is_Guard_Position", 0));
                Rows.Set(preset, "Is_Guard_Position", 1);
            }
            else
            {
                Rows.Set(preset, "Is_Guard_Position", 0);
            }
            return Reply.Ok();
        }
    }
}
