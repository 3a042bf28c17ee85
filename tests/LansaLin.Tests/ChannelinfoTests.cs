using System;
using System.Linq;
using System.Threading.Tasks;
using LansaLin.Entities.Entities;
using LansaLin.Service.ServerContext;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Job 7: the camera look-ups of ChannelinfoServerContext, and the nearest cameras of a map layer,
    /// against the stand-in's camera data.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class ChannelinfoTests
    {
        private readonly PlatformFixture _platform;

        /// <summary>
        /// xUnit builds a new instance for each test, so Login runs before every test and replaces
        /// the process-wide session with a fresh admin one.
        /// </summary>
        public ChannelinfoTests(PlatformFixture platform)
        {
            _platform = platform;
            platform.Login();
        }

        [Fact]
        public async Task LookUpsByIdsCodeGbCodeDbAndDeviceType()
        {
            Assert.Equal("人民广场东", ChannelinfoServerContext.GetChannelinfoById("1", "cam-001").Channelname);
            Assert.Equal("cam-002", (await ChannelinfoServerContext.GetChannelinfoByIdAsync("1", "cam-002")).Id);
            // Results follow the order of the comma-separated ids, not the stored order:
            // "cam-004,cam-002" gives cam-004 first.
            Assert.Equal(new[] { "cam-004", "cam-002" }, ChannelinfoServerContext.GetChannelinfoByIds("1", "cam-004,cam-002").Select(c => c.Id));
            Assert.Equal("cam-004", ChannelinfoServerContext.GetChannelinfoByCode("1", "C004").Single().Id);
            Assert.Equal("cam-005", ChannelinfoServerContext.GetChannelinfoByGBCode("1", "32010000001310000005").Id);
            Assert.Equal("cam-006", ChannelinfoServerContext.GetgetChannelinfoByDBOrIds("1", "CH-0006").Single().Id);
            Assert.Equal(new[] { "cam-002", "cam-003" }, ChannelinfoServerContext.GetChannelinfosByDeviceType("1", "2").Select(c => c.Id));
        }

        [Fact]
        public void LookUpsWithoutRightOrOfUnknownCameras()
        {
            Assert.Null(ChannelinfoServerContext.GetChannelinfoByIds("2", "cam-004"));
            Assert.Equal("获取镜头信息失败(查询镜头信息失败,镜头不存在:none)", Assert.Throws<Exception>(() => ChannelinfoServerContext.GetChannelinfoByIds("1", "none")).Message);
            Assert.Null(ChannelinfoServerContext.GetChannelinfoByCode("1", "none"));
            Assert.Null(ChannelinfoServerContext.GetChannelinfoByGBCode("1", "none"));
        }

        [Fact]
        public async Task AccountInfosAndOnvif()
        {
            var accounts = ChannelinfoServerContext.GetChannelAccountInfos(new[] { "cam-001", "cam-002", "cam-003" });
            // One entry per id, in the order passed; only cam-001 has its account filled in.
            Assert.Equal(new bool?[] { true, false, false }, accounts.Select(a => a.CameraStatus));
            Assert.True(await ChannelinfoServerContext.GetChannelAccountInfosAsync("cam-004"));
            var onvif = await ChannelinfoServerContext.GetCameraOnvifInfoAsync("cam-004");
            Assert.Equal(("192.0.2.14", 80, "admin"), (onvif.Ip, onvif.Port, onvif.UserName));
        }

        [Fact]
        public async Task AccountInfosOfAnUnknownCameraThrow()
        {
            Assert.Equal("查询镜头用户密码是否填写失败(镜头不存在:none)", Assert.Throws<Exception>(() => ChannelinfoServerContext.GetChannelAccountInfos(new[] { "none" })).Message);
            Assert.Equal("查询镜头镜头Onvif信息失败(镜头不存在)", (await Assert.ThrowsAsync<Exception>(() => ChannelinfoServerContext.GetCameraOnvifInfoAsync("none"))).Message);
        }

        [Fact]
        public void UpdateDevTypeAndAddTwins()
        {
            Assert.True(ChannelinfoServerContext.UpdateCameraDevType("cam-006", "5"));
            Assert.Equal("cam-006", ChannelinfoServerContext.GetChannelinfosByDeviceType("1", "5").Single().Id);
            Assert.True(ChannelinfoServerContext.AddCameraTwins("cam-001", "cam-002"));
            Assert.Equal("cam-002", (string)_platform.Server.Store.Find("camera", "cameras", "id", "cam-001")["twinsid"]);
        }

        [Fact]
        public void UpdatesOfUnknownCamerasGiveFalse()
        {
            // Unknown cameras give false rather than an exception, unlike the look-ups above.
            Assert.False(ChannelinfoServerContext.UpdateCameraDevType("none", "5"));
            Assert.False(ChannelinfoServerContext.AddCameraTwins("cam-001", "none"));
        }

        [Fact]
        public async Task ParentsByIdOrCode()
        {
            // The chain runs from the platform root down through the groups and ends with the
            // camera itself; an unknown camera gives an empty list.
            Assert.Equal(new[] { "plat-1", "grp-11", "grp-111", "cam-002" }, ChannelinfoServerContext.GetChannelParentinfoByCodeOrId("1", "cam-002", null));
            Assert.Equal(new[] { "plat-1", "grp-12", "cam-004" }, await ChannelinfoServerContext.GetChannelParentinfoByCodeOrIdAsync("1", "cam-004", "C004"));
            Assert.Empty(ChannelinfoServerContext.GetChannelParentinfoByCodeOrId("1", "none", null));
        }

        [Fact]
        public void NearestCamerasOfAMapLayer()
        {
            PointMapServerHere();
            // The last argument is a radius in metres: at 200 only cam-002 and cam-003 qualify,
            // and widening it to 600 adds cam-001 after them.
            var near = ChannelinfoServerContext.GetNearestCameraByLayer("1", "实验小学", "118.785,32.042", 200);
            Assert.Equal(new[] { "cam-002", "cam-003" }, near.Select(c => c.Id));
            // cam-001, about 520 m away, belongs to an org above zhangsan's: he gets his own cameras only.
            Assert.Equal(new[] { "cam-002", "cam-003", "cam-001" }, ChannelinfoServerContext.GetNearestCameraByLayer("1", "实验小学", "118.785,32.042", 600).Select(c => c.Id));
            Assert.Equal(new[] { "cam-002", "cam-003" }, ChannelinfoServerContext.GetNearestCameraByLayer("2", "实验小学", "118.785,32.042", 600).Select(c => c.Id));
            // Near the east gate only cam-001 lies within 100 m, and zhangsan may not see it.
            Assert.Null(ChannelinfoServerContext.GetNearestCameraByLayer("2", "东门", "118.78,32.04", 100));
        }

        [Fact]
        public void NearestCamerasFailures()
        {
            PointMapServerHere();
            // A layer with no camera in range throws, and an empty position makes the map request
            // fail with the 3A message.
            Assert.Equal("结果为空", Assert.Throws<Exception>(() => ChannelinfoServerContext.GetNearestCameraByLayer("1", "远郊", "119.5,31.5", 200)).Message);
            Assert.Equal("3A服务：请求失败.", Assert.Throws<Exception>(() => ChannelinfoServerContext.GetNearestCameraByLayer("1", "空图层", "", 200)).Message);
        }

        private void PointMapServerHere()
        {
            // ClientConfig is process-wide, so this setting stays for later tests in the
            // collection; it must be set before GetNearestCameraByLayer is called.
            ClientConfig.Instance.MapServerIp = "127.0.0.1";
            ClientConfig.Instance.MapServerPort = _platform.Port.ToString();
        }
    }
}
