using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Models.Entities;
using LansaLin.Service;
using LansaLin.Service.Custom;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LansaLin.Dal
{
    /// <summary>
    /// The current user's video walls, their pre-plans (预案), split screens and plan cameras
    /// (ScreenPlanServerContext). Every request carries the user's id; a reply other than "000"
    /// throws PririBexServiceException with the server's message.
    /// </summary>
    public static class XHScreenPlanDal
    {
        /// <summary>
        /// The walls the user sees.
        /// </summary>
        public static List<XHScreenInfo> GetScreenList()
        {
            return Call<PririBexScreenJsonModel>(ScreenPlanServerContext.GetScreenList, new JObject()).ScreenList ?? new List<XHScreenInfo>();
        }

        /// <summary>
        /// The plans of a wall that the user sees: his own and the shared ones.
        /// </summary>
        public static List<XHPlanManage> GetAllPreplansOfScreen(XHScreenInfo screen)
        {
            return Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.GetAllPreplanList, new JObject { ["Deviceid"] = screen.Id }).PreplanList ?? new List<XHPlanManage>();
        }

        /// <summary>
        /// The splits of a plan, by their number.
        /// </summary>
        public static List<XHSplitScreen> GetSplitScreenList(XHPlanManage plan)
        {
            return Call<PririBexSplitScreenJsonMode>(ScreenPlanServerContext.GetSplitScreenList, new JObject { ["PlanId"] = plan.Id }).ScreenList ?? new List<XHSplitScreen>();
        }

        /// <summary>
        /// The cameras of a plan.
        /// </summary>
        public static List<Channelinfo> GetPlanCameras(string planId)
        {
            var cameras = Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.GetPlanCameras, new JObject { ["PlanId"] = planId }).data;
            return cameras?.Select(ChannelinfoService.ConvertCameraInfo).ToList() ?? new List<Channelinfo>();
        }

        /// <summary>
        /// Stores a new plan of the user on its wall (Deviceid); returns it as stored.
        /// </summary>
        public static XHPlanManage AddNewPrePlan(XHPlanManage plan)
        {
            return Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.AddPreplan, JObject.FromObject(plan)).PreplanList.Single();
        }

        /// <summary>
        /// Stores the changed name and flags of one of the user's plans.
        /// </summary>
        public static void UpdatePrePlan(XHPlanManage plan)
        {
            Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.UpdatePreplan, JObject.FromObject(plan));
        }

        /// <summary>
        /// Deletes one of the user's plans with its splits and cameras.
        /// </summary>
        public static void DeletePrePlan(XHPlanManage plan)
        {
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.DeletePreplan, new JObject { ["Id"] = plan.Id });
        }

        /// <summary>
        /// Adds cameras to a plan.
        /// </summary>
        public static void AddPlanCameras(string planId, List<Channelinfo> cameras)
        {
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.AddPlanCameras, PlanCameras(planId, cameras));
        }

        /// <summary>
        /// Takes cameras out of a plan.
        /// </summary>
        public static void DeletePlanCameras(string planId, List<Channelinfo> cameras)
        {
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.DeletePlanCameras, PlanCameras(planId, cameras));
        }

        /// <summary>
        /// Runs a plan of the wall on it.
        /// </summary>
        public static void StartPlanToScreen(string wallId, string planId)
        {
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.StartPlanToScreen, new JObject { ["Deviceid"] = wallId, ["PlanId"] = planId });
        }

        /// <summary>
        /// Stops the plan running on the wall.
        /// </summary>
        public static void EndPlanToScreen(string wallId, string planId)
        {
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.EndPlanToScreen, new JObject { ["Deviceid"] = wallId, ["PlanId"] = planId });
        }

        /// <summary>
        /// Replaces all splits of a plan by these; the plan is the one the splits were read from
        /// (GetSplitScreenList), so an empty list changes nothing.
        /// </summary>
        public static void InsertWholeSplitScreen(List<XHSplitScreen> screens)
        {
            var planId = screens?.Select(s => s.planid).FirstOrDefault(id => !string.IsNullOrEmpty(id));
            if (planId == null)
            {
                return;
            }
            Call<PririBexSplitScreenJsonMode>(ScreenPlanServerContext.InsertWholeSplitScreen, new JObject { ["PlanId"] = planId, ["ScreenList"] = JArray.FromObject(screens) });
        }

        /// <summary>
        /// Stores a copy of a plan (the new plan with its splits) and links the cameras to it.
        /// </summary>
        public static void SaveAsWholeSplitScreen(XHPlanManage plan, List<string> cameraIds)
        {
            var request = JObject.FromObject(plan);
            request["CameraIds"] = JArray.FromObject(cameraIds ?? new List<string>());
            Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.SaveAsSplitScreen, request);
        }

        /// <summary>
        /// Stores the changed splits (by id): interval, group and cameras, the cameras as channelId
        /// holds them; false when the server refuses.
        /// </summary>
        public static bool AsyncUpdateSplitScreen(List<XHSplitScreen> screens)
        {
            var changes = screens.Select(s =>
            {
                var change = (XHSplitScreen)s.Clone();
                change.Channels = null;
                return change;
            });
            var reply = JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel>(ScreenPlanServerContext.UpdateSplitScreen(WithUser(new JObject { ["ScreenList"] = JArray.FromObject(changes) })), true);
            return reply?.RetCode == "000";
        }

        private static JObject PlanCameras(string planId, List<Channelinfo> cameras)
        {
            return new JObject { ["PlanId"] = planId, ["CameraIds"] = new JArray(cameras.Select(c => c.Id)) };
        }

        private static string WithUser(JObject request)
        {
            request["UserId"] = XHBase.CurrentUser?.Id;
            return request.ToString(Formatting.None);
        }

        /// <summary>
        /// Posts the request of the current user and reads the reply as T; throws unless it is "000".
        /// </summary>
        private static T Call<T>(Func<string, string> method, JObject request) where T : PririBexJsonBaseModel
        {
            var reply = JsonHelper.DeserializeJsonToObject<T>(method(WithUser(request)), true);
            if (reply == null)
            {
                throw new PririBexServiceException("", "3A服务请求失败.");
            }
            if (reply.RetCode != "000")
            {
                throw new PririBexServiceException(reply.RetCode, string.IsNullOrEmpty(reply.Msg) ? "未知错误" : reply.Msg);
            }
            return reply;
        }
    }
}
