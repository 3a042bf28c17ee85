/*
 * Runs the TV-wall flow through the Dal and the GB server context on seeded data. It opens a
 * wall's first plan, then adds a plan with one camera and one split screen. It then plays that
 * plan on the wall and finally renames a virtual camera. XHBase.CurrentUser is set to the
 * logged-in user before the first Dal call. Each start or stop pairs a GB matrix call with a Dal
 * call, and the wall is locked around both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.GB.ServerContext;
using LansaLin.Models.Entities;
using LansaLin.Service;
using LansaLin.Service.Commons;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// The TV-wall views of 001 (plan tree, plan info, plan settings, virtual-camera rename) through the Dal and
    /// GB calls they make, on the stand-ins' seed data.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class TvWallTests
    {
        private readonly PlatformFixture _platform;

        public TvWallTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void PlanOpenedAddedFilledStartedAndVirtualCameraRenamed()
        {
            XHBase.CurrentUser = _platform.Login();
            var wall = XHScreenPlanDal.GetScreenList().Single(w => w.Id == "w1");
            var opened = XHScreenPlanDal.GetSplitScreenList(XHScreenPlanDal.GetAllPreplansOfScreen(wall).First());
            // For each split, the matching output is the wall entry with the same decoder whose
            // aisle id appears in the split's output-channel string. Its decoder name must be the
            // seeded one.
            Assert.All(opened, s => Assert.Equal("解码器1", wall.Info.First(i => s.decoderoutchanid.Contains(i.DecoderAisleId) && i.DecoderId == s.decoderid).DecoderName));

            Assert.Equal(1, wall.isEdit);
            // The client makes up the plan id itself and copies the wall's Authority onto the
            // plan.
            var plan = XHScreenPlanDal.AddNewPrePlan(new XHPlanManage { Deviceid = wall.Id, Id = Guid.NewGuid().ToString("N"), Planname = "新建预案", Authority = wall.Authority });
            // Fetches the one camera in group grp-11 so it can be put into the new plan.
            var camera = XHChannelInfoDal.AsyncGetTwoGroupList(new Channelgroupinfo { Id = "grp-11" }, 1, 10, PririBexRequestUrl.GetPlatformListRequestUri, "", 0, 0, 0).CameraInfos.Single();
            XHScreenPlanDal.AddPlanCameras(plan.Id, new List<Channelinfo> { camera });
            var planCameras = XHScreenPlanDal.GetPlanCameras(plan.Id);
            Assert.Equal(camera.Name, planCameras.Single().Name);
            var output = wall.Info.First();
            // The input channel is taken from the decoder that owns the chosen output, so the
            // split's input and output belong to the same decoder.
            var input = wall.decoderInfo.First(d => d.InputChannels.First().Deviceid == output.DecoderId).InputChannels[0];
            var split = new XHSplitScreen { planid = plan.Id, virscreenno = "1", decoderid = output.DecoderId, decoderoutchanid = output.DecoderAisleId, decoderinChanid = input.Id, Channels = planCameras };
            // A list of one makes this split the plan's entire split set.
            XHScreenPlanDal.InsertWholeSplitScreen(new List<XHSplitScreen> { split });

            // The wall is locked before playing. The finally block stops the GB plan, ends it in
            // the Dal and unlocks the wall in that order, even after a failed assertion.
            LansaLinGBServerContext.LockScreen(wall.Id);
            try
            {
                LansaLinGBServerContext.StartMatrixPlanEx(wall.Id, plan.Id);
                XHScreenPlanDal.StartPlanToScreen(wall.Id, plan.Id);
                var playing = LansaLinGBServerContext.GetScreenStatusInfo(wall.Id).PlanExeList.Single();
                var saved = XHScreenPlanDal.GetSplitScreenList(plan).Single();
                // The playing entry must match the saved split's input channel and decoder, and
                // the plan's camera, compared as one tuple.
                Assert.Equal((saved.decoderinChanid, saved.decoderid, camera.Id), (playing.Channel, playing.DecoderId, playing.CameraId));
            }
            finally
            {
                LansaLinGBServerContext.StopMatrixPlanEx(wall.Id, plan.Id);
                XHScreenPlanDal.EndPlanToScreen(wall.Id, plan.Id);
                LansaLinGBServerContext.UnlockScreen(wall.Id);
            }

            // A null group gives the top level of this device-type tree, and a folder gives that
            // folder's cameras.
            Func<Channelgroupinfo, TwoGrouoInfo> virtualTree = group => XHChannelInfoDal.AsyncGetTwoGroupList(group,
                new ChannelGroupParameter { pageNo = 1, pageSize = 10, url = PririBexRequestUrl.GetPlatformListRequestUri, mdevtype = "98" }, null);
            // Taking a folder with a non-zero Count ensures the next line has a camera to pick.
            var folder = virtualTree(null).GroupInfos.Single(g => g.Count > 0);
            var virtualCamera = virtualTree(folder).CameraInfos.First();
            Assert.True(XHChannelInfoDal.UpdateMatrixVirtualCameraInfo(new MatrixVirtualCameraModel { virCameraid = virtualCamera.Id, virName = "大厅" }));
            Assert.Equal("大厅", virtualTree(folder).CameraInfos.Single(c => c.Id == virtualCamera.Id).Name);
        }
    }
}
