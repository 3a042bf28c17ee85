using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities.Entities;
using LansaLin.Entities.Matrix;
using LansaLin.GB.Commons;
using LansaLin.Models.Commons;
using LansaLin.Models.Entities;
using XHNetSDK;

namespace LansaLin.GB.ServerContext
{
    /// <summary>
    /// The video walls (lock, plans, single cameras, status), the cruise plans of the PTZ cameras and
    /// the decoding switch, over the SDK. The current user is the client that locks a wall; the wall
    /// calls throw XHNetSDKException on an SDK error, the others return its code.
    /// </summary>
    public static class LansaLinGBServerContext
    {
        /// <summary>
        /// Frees the wall that the current user has locked.
        /// </summary>
        public static void UnlockScreen(string wallId)
        {
            Check(XHNetSdk.UnlockWall(wallId, Client));
        }

        /// <summary>
        /// Locks the wall for the current user.
        /// </summary>
        public static void LockScreen(string wallId)
        {
            Check(XHNetSdk.LockWall(wallId, Client));
        }

        /// <summary>
        /// False while another user holds the wall's lock.
        /// </summary>
        public static bool GetScreenCtrlAbility(string wallId)
        {
            var holder = XHNetSdk.WallHolder(wallId);
            return holder == null || holder == Client;
        }

        /// <summary>
        /// Runs the plan on the wall: the decoders play the first camera of each of its splits (as the
        /// 3A server holds them) on the split's input channel.
        /// </summary>
        public static void StartMatrixPlanEx(string wallId, string planId)
        {
            var cameras = XHScreenPlanDal.GetSplitScreenList(new XHPlanManage { Id = planId }).Where(s => s.Channels?.Count > 0)
                .Select(s => new SdkWallChannel { DecoderInChannel = s.decoderinChanid, DecoderId = s.decoderid, CameraId = s.Channels[0].Id });
            Check(XHNetSdk.StartPlan(wallId, planId, Client, cameras.ToList()));
        }

        /// <summary>
        /// Stops the plan running on the wall.
        /// </summary>
        public static void StopMatrixPlanEx(string wallId, string planId)
        {
            Check(XHNetSdk.StopPlan(wallId, planId, Client));
        }

        /// <summary>
        /// Puts a camera alone on a decoder input channel of the plan running on the wall.
        /// </summary>
        public static void StartMatrixChannel(string decoderInChanId, string cameraId, string wallId, string planId)
        {
            Check(XHNetSdk.StartChannel(wallId, planId, decoderInChanId, cameraId, Client));
        }

        /// <summary>
        /// Takes the camera off the decoder input channel.
        /// </summary>
        public static void StopMatrixChannel(string decoderInChanId, string cameraId, string wallId, string planId)
        {
            Check(XHNetSdk.StopChannel(wallId, planId, decoderInChanId, cameraId, Client));
        }

        /// <summary>
        /// The plan the wall runs (IsExecute 1) and the cameras on its decoders' input channels: the
        /// plan's, and those put there alone (Single "1").
        /// </summary>
        public static PlanStatusInfo GetScreenStatusInfo(string wallId)
        {
            string planId;
            List<SdkWallChannel> channels;
            Check(XHNetSdk.GetWallStatus(wallId, out planId, out channels));
            return new PlanStatusInfo
            {
                ScreenId = wallId,
                PlanId = planId ?? "",
                IsExecute = planId == null ? 0 : 1,
                PlanExeList = channels.Select(c => new PlanScreenInfo { Channel = c.DecoderInChannel, DecoderId = c.DecoderId, CameraId = c.CameraId, Single = c.Single ? "1" : "0" }).ToList()
            };
        }

        /// <summary>
        /// Reads the cruise plan of the model's camera into it: type, state, days and their slices.
        /// </summary>
        public static int XH_GetCruiseTrackPlan(ref CruisePlanInfoModel model)
        {
            SdkCruisePlan plan;
            int code = XHNetSdk.GetCruisePlan(model.CameraId, out plan);
            if (code != 0)
            {
                return code;
            }
            model.PlanType = plan.PlanType;
            model.IsEnabled = plan.Enabled;
            model.PlanDayNum = plan.Days.Count;
            var days = plan.PlanType == 0 ? model.WeekPlan : model.DayPlan;
            for (int i = 0; i < plan.Days.Count && i < days.Count; i++)
            {
                days[i].PlanInfosForDisplay.Clear();
                foreach (var slice in plan.Days[i])
                {
                    days[i].PlanInfosForDisplay.Add(new TimeCruisePlanInfo
                    {
                        StartTime = TimeSpan.FromSeconds(slice.StartSeconds),
                        EndTime = TimeSpan.FromSeconds(slice.EndSeconds),
                        CruiseIndex = slice.TrackIndex,
                        CruiseType = slice.CruiseType
                    });
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes the plan in force of the model (its week or its day) and whether it runs to its camera.
        /// </summary>
        public static int XH_SetCruiseTrackPlan(CruisePlanInfoModel model)
        {
            var days = model.PlanType == 0 ? model.WeekPlan : model.DayPlan.Take(1);
            var plan = new SdkCruisePlan
            {
                PlanType = model.PlanType,
                Enabled = model.IsEnabled,
                Days = days.Select(d => d.PlanInfosForDisplay.Select(s => new SdkPlanSlice
                {
                    StartSeconds = (int)s.StartTime.TotalSeconds,
                    EndSeconds = (int)s.EndTime.TotalSeconds,
                    TrackIndex = s.CruiseIndex,
                    CruiseType = s.CruiseType
                }).ToList()).ToList()
            };
            return XHNetSdk.SetCruisePlan(model.CameraId, plan);
        }

        /// <summary>
        /// Switches GPU decoding on (1) or off (0).
        /// </summary>
        public static int XH_SetGUPDecodeVideoParam(int enable)
        {
            XHNetSdk.GpuDecode = enable == 0 ? 0 : 1;
            return 0;
        }

        /// <summary>
        /// 1 when GPU decoding is on, else 0.
        /// </summary>
        public static int XH_GetGUPDecodeVideoParam()
        {
            return XHNetSdk.GpuDecode;
        }

        /// <summary>
        /// The client the SDK knows the current user by.
        /// </summary>
        private static string Client => XHBase.CurrentUser?.Id ?? "";

        private static void Check(int code)
        {
            if (code != 0)
            {
                throw new XHNetSDKException(code, XhSdkErrorHelp.GetErrorByCode(code));
            }
        }
    }
}
