/*
 * Drives XHPtzControlDal and LansaLinGBServerContext through the XHNetSDK layer and reads the
 * results back the way the PTZ view model does. Preset lists come as JSON text in a StringBuilder,
 * and cruise tracks come as XH_CRUISE_TRACK structs marshalled from unmanaged memory. Cruise plans
 * and guard positions are written and read back. Each PTZ test uses its own camera id, so presets
 * and tracks do not mix between tests. The video wall test locks a wall as admin, starts a plan
 * and a channel, checks that the second account is refused, and then stops and unlocks the wall as
 * admin in a finally block.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Entities.Entities;
using LansaLin.GB.Commons;
using LansaLin.GB.ServerContext;
using Newtonsoft.Json.Linq;
using XHNetSDK;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// LansaLin.GB and XHPtzControlDal over the SDK stand-in; buffers are read back the way the PTZ
    /// view model reads them.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class GbTests
    {
        private readonly PlatformFixture _platform;

        public GbTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void PresetAddedThenListed()
        {
            var camera = new Channelinfo { Id = "gb-preset" };
            Assert.Equal(0, XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.AddPreset, 2, "大门").nResult);
            Assert.Equal(0, XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.AddPreset, 1, "路口\"东\"").nResult);
            // Going to preset 3, which was never added, gives PresetNotFound in nResult instead of
            // throwing.
            Assert.Equal(XHNetSdkError.PresetNotFound, XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.GOTO_PRESET, 3, "").nResult);

            // The 20 KB capacity and the 128 limit are passed to the SDK; count is set by ref to
            // the number of presets written.
            var buffer = new StringBuilder(1024 * 20);
            int count = 0;
            Assert.Equal(0, XHPtzControlDal.XHGetPresetPTZList(camera.Id, buffer, 128, ref count));
            var text = buffer.ToString();
            // The buffer holds objects separated by "} {" and may hold extra text after the last
            // one, so it is cut just after the final closing "\"}". The separators are then turned
            // into ";" and split. For example, {"Index":1,...} {"Index":2,...} becomes two strings
            // that parse one at a time.
            var presets = text.Substring(0, text.LastIndexOf("\"}") + 2).Replace("} {", "};{").Split(';').Select(JObject.Parse);
            Assert.Equal(2, count);
            // Presets come back ordered by index, and the quotes in the name survive the JSON
            // round trip.
            Assert.Equal(new[] { "1 路口\"东\"", "2 大门" }, presets.Select(p => p["Index"] + " " + p["Name"]));
        }

        [Fact]
        public void CruiseTrackAddedThenListedThroughTheBuffer()
        {
            var camera = new Channelinfo { Id = "gb-cruise" };
            XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.AddPreset, 1, "一");
            XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.AddPreset, 2, "二");
            var result = new OutParamsPTZCruise();
            Assert.Equal(0, XHPtzControlDal.XHPtzSetCruise(camera.Id, 1, 1, "巡航一", 1, 1, 10, 5, ref result));
            Assert.Equal(0, XHPtzControlDal.XHPtzSetCruise(camera.Id, 1, 1, "巡航一", 2, 2, 15, 6, ref result));
            // Point 3 refers to preset 9, which does not exist. The call reports PresetNotFound
            // and returns the camera id in sReserve1.
            XHPtzControlDal.XHPtzSetCruise(camera.Id, 1, 1, "巡航一", 3, 9, 10, 5, ref result);
            Assert.Equal((XHNetSdkError.PresetNotFound, camera.Id), (result.nResult, result.sReserve1));

            int size = Marshal.SizeOf(typeof(XH_CRUISE_TRACK));
            // Unmanaged room for four tracks; it is freed in finally so a failed assertion does
            // not leak it.
            IntPtr buffer = Marshal.AllocHGlobal(size * 4);
            try
            {
                int count = 0;
                Assert.Equal(0, XHPtzControlDal.XHGetPtzCruiseList(camera.Id, buffer, 4, ref count));
                Assert.Equal(1, count);
                // Only one track exists, so only the first struct in the buffer is read.
                var track = (XH_CRUISE_TRACK)Marshal.PtrToStructure(buffer, typeof(XH_CRUISE_TRACK));
                Assert.Equal((1u, "巡航一", 2u), (track.nCruiseIndex, track.cTrackName, track.nTrackPointNum));
                // Unused track slots have preset index 0 and are filtered out, leaving the two
                // points in the order they were added.
                Assert.Equal(new[] { "1 10 5", "2 15 6" }, track.stTrackPoint.Where(p => p.nPresetIndex > 0).Select(p => p.nPresetIndex + " " + p.nDwellTime + " " + p.nSpeed));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        [Fact]
        public void CruisePlanKeepsItsOnOffSwitch()
        {
            var camera = new Channelinfo { Id = "gb-plan" };
            XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.AddPreset, 1, "一");
            var result = new OutParamsPTZCruise();
            XHPtzControlDal.XHPtzSetCruise(camera.Id, 1, 1, "巡航一", 1, 1, 10, 5, ref result);
            // Saves and reads back the plan with the switch off and then on, so that each state
            // must survive the round trip.
            foreach (var enabled in new[] { false, true })
            {
                var plan = new CruisePlanInfoModel(camera.Id) { PlanType = 1, IsEnabled = enabled };
                plan.DayPlan[0].PlanInfosForDisplay.Add(new TimeCruisePlanInfo { StartTime = TimeSpan.FromHours(6), EndTime = TimeSpan.FromHours(12), CruiseIndex = 1 });
                Assert.Equal(0, LansaLinGBServerContext.XH_SetCruiseTrackPlan(plan));
                var saved = new CruisePlanInfoModel(camera.Id);
                // The plan is read back into a new model passed by ref, so the values can only
                // come from the server.
                Assert.Equal(0, LansaLinGBServerContext.XH_GetCruiseTrackPlan(ref saved));
                Assert.Equal((enabled, 1), (saved.IsEnabled, saved.DayPlan[0].PlanInfosForDisplay.Single().CruiseIndex));
            }
        }

        [Fact]
        public void GuardPositionSetFromTheDialogThenSwitchedOff()
        {
            var camera = new Channelinfo { Id = "gb-guard" };
            XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.AddPreset, 3, "看守");
            var guard = new IVS_GUARD_POS_INFO { PresetIndex = 3, EnableGuardPosition = 1, WaitTime = 60 };
            // The second argument is passed through to the SDK: 0 and 2 are accepted here, and 1
            // gives InvalidParam.
            Assert.Equal(0, XHPtzControlDal.XHPtzSetGuardPosition(camera, 0, guard));
            var read = new IVS_GUARD_POS_INFO();
            XHPtzControlDal.XHPtzGetGuardPosition(camera, 0, ref read);
            Assert.Equal((3u, (byte)1, 60u), (read.PresetIndex, read.EnableGuardPosition, read.WaitTime));
            guard.EnableGuardPosition = 0;
            // Saving with EnableGuardPosition 0 must switch the guard position off, as the next
            // read shows.
            Assert.Equal(0, XHPtzControlDal.XHPtzSetGuardPosition(camera, 2, guard));
            XHPtzControlDal.XHPtzGetGuardPosition(camera, 0, ref read);
            Assert.Equal(0, read.EnableGuardPosition);
            Assert.Equal(XHNetSdkError.InvalidParam, XHPtzControlDal.XHPtzSetGuardPosition(camera, 1, guard));
        }

        [Fact]
        public void PlanStartedOnWallAndItsStatusReadBack()
        {
            XHBase.CurrentUser = _platform.Login();
            var wall = XHScreenPlanDal.GetScreenList().First();
            var plan = XHScreenPlanDal.GetAllPreplansOfScreen(wall).First();
            // The wall is locked by admin; the finally block always stops the plan and unlocks the
            // wall as admin so later tests are not blocked.
            LansaLinGBServerContext.LockScreen(wall.Id);
            try
            {
                LansaLinGBServerContext.StartMatrixPlanEx(wall.Id, plan.Id);
                LansaLinGBServerContext.StartMatrixChannel("d1-in2", "cam-003", wall.Id, plan.Id);
                var status = LansaLinGBServerContext.GetScreenStatusInfo(wall.Id);
                Assert.Equal((wall.Id, plan.Id, 1), (status.ScreenId, status.PlanId, status.IsExecute));
                var playing = status.PlanExeList.Select(c => $"{c.Channel} {c.DecoderId} {c.CameraId} {c.Single}");
                // The channel started on its own shows Single 1, while the one from the plan shows
                // 0.
                Assert.Equal(new[] { "d1-in1 d1 cam-001 0", "d1-in2 d1 cam-003 1" }, playing);

                XHBase.CurrentUser = _platform.Login("zhangsan", "Zs@123456");
                Assert.False(LansaLinGBServerContext.GetScreenCtrlAbility(wall.Id));
                // While admin holds the lock, the second account cannot stop the plan; the SDK
                // exception carries WallLockedByOther and its description.
                var refused = Assert.Throws<XHNetSDKException>(() => LansaLinGBServerContext.StopMatrixPlanEx(wall.Id, plan.Id));
                Assert.Equal((XHNetSdkError.WallLockedByOther, "电视墙已被其他用户锁定"), (refused.ErrorCode, refused.Description));
            }
            finally
            {
                XHBase.CurrentUser = _platform.Login();
                LansaLinGBServerContext.StopMatrixPlanEx(wall.Id, plan.Id);
                LansaLinGBServerContext.UnlockScreen(wall.Id);
            }
            // After the stop and unlock, the wall reports that no plan is executing.
            Assert.Equal(0, LansaLinGBServerContext.GetScreenStatusInfo(wall.Id).IsExecute);
        }
    }
}
