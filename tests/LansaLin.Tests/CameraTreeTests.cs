/*
 * Checks the camera tree and camera details that ChannelServerContext, XHChannelInfoDal and
 * ChannelinfoService build from the fixture server's camera data: folder cameras, sub-folder
 * counts, paging, keyword search, POI groups, details by id and renames. The constructor logs in
 * before each test, and tests that call the Dal directly also store the login in
 * XHBase.CurrentUser. Two tests change shared static state, the session id and the server's camera
 * data, and put it back in finally blocks. Failures arrive either as PririBexServiceException
 * carrying a retCode or as a plain Exception with a fixed message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using LansaLin.Commons;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.IModule;
using LansaLin.Models.Entities;
using LansaLin.Service;
using LansaLin.Service.Commons;
using LansaLin.Service.Custom;
using LansaLin.Service.ServerContext;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Job 7: the camera tree and camera details of ChannelServerContext against the stand-in's camera data.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class CameraTreeTests
    {
        private readonly PlatformFixture _platform;

        public CameraTreeTests(PlatformFixture platform)
        {
            _platform = platform;
            platform.Login();
        }

        [Fact]
        public void ChannelListBothForms()
        {
            // The Channelgroupinfo overload returns the reply text, which is searched for the id;
            // the JSON-string overload returns parsed cameras.
            Assert.Contains("\"cam-003\"", ChannelServerContext.GetChannelList(new Channelgroupinfo { Id = "grp-111" }));
            var cameras = ChannelServerContext.GetChannelList("{\"Id\":\"grp-12\"}");
            Assert.Equal(new[] { "cam-004:中山路口", "cam-005:市医院路口" }, cameras.Select(c => c.Id + ":" + c.Channelname));
            // An unknown folder gives an empty list here, while GetChannelGroupList throws for the
            // same input.
            Assert.Empty(ChannelServerContext.GetChannelList("{\"Id\":\"none\"}"));
        }

        [Fact]
        public void ChannelGroupListCountsTheCamerasBelow()
        {
            var groups = ChannelServerContext.GetChannelGroupList("{\"Id\":\"plat-1\"}");
            // Each entry reads "Id Count/Online Ischild". grp-11 counts 3 cameras: cam-001
            // directly plus the 2 in grp-111. It has 2 online and Ischild 1. grp-12 holds 2
            // cameras, 1 online, and has Ischild 0.
            Assert.Equal(new[] { "grp-11 3/2 1", "grp-12 2/1 0" }, groups.Select(g => $"{g.Id} {g.Count}/{g.OnlineCount} {g.Ischild}"));
        }

        [Fact]
        public void ChannelGroupListOfAnUnknownFolderThrows()
        {
            Assert.Equal("002", Assert.Throws<PririBexServiceException>(() => ChannelServerContext.GetChannelGroupList("{\"Id\":\"none\"}")).RetCode);
        }

        [Fact]
        public void TwoGrouoInfoAndNextLevelGroups()
        {
            // Both calls read the same platform; the assert below shows them differing in the
            // second group's MdevType, 0 against 1.
            var older = ChannelServerContext.GetTwoGrouoInfo("{\"PlatformId\":\"plat-1\"}");
            var newer = ChannelServerContext.GetNextLevelGroups("{\"PlatformId\":\"plat-1\"}");
            // Count 5 is the sum of grp-11's 3 cameras and grp-12's 2.
            Assert.Equal(5, older.Count);
            Assert.Equal(new[] { "grp-11", "grp-12" }, older.GroupInfos.Select(g => g.Id));
            Assert.Equal((0, 1), (older.GroupInfos[1].MdevType, newer.GroupInfos[1].MdevType));
            // Paging a folder yields both its own cameras, here only cam-001, and its sub-folders
            // with their camera and online counts.
            var folder = ChannelServerContext.GetTwoGrouoInfo("{\"PlatformId\":\"grp-11\",\"PageNo\":1,\"PageSize\":10}");
            Assert.Equal("cam-001", folder.CameraInfos.Single().Id);
            Assert.Equal(("grp-111", 2L, 1L), (folder.GroupInfos[0].Id, folder.GroupInfos[0].Count, folder.GroupInfos[0].OnlineCount));
        }

        [Fact]
        public void TwoGrouoInfoWithoutSessionShowsTheServerMessage()
        {
            object shown = null;
            // Captures the payload sent on the CurrentPageToken channel, which is where this call
            // reports the server's message.
            Messenger.Default.Register<Tuple<string, object>>(this, MessengerTokenEnum.CurrentPageToken, m => shown = m.Item2);
            var session = WebClientHelp.SessionId;
            // Clearing the static session makes the request fail; the old value is kept so it can
            // be restored.
            WebClientHelp.SessionId = null;
            try
            {
                // Without a session, the call returns an empty tree instead of throwing.
                Assert.Empty(ChannelServerContext.GetTwoGrouoInfo("{\"PlatformId\":\"plat-1\"}").GroupInfos);
            }
            finally
            {
                // Both the session and the Messenger registration are undone in finally, so a
                // failed assert cannot leave later tests in the collection without a session or
                // with a stale handler.
                WebClientHelp.SessionId = session;
                Messenger.Default.Unregister<Tuple<string, object>>(this, MessengerTokenEnum.CurrentPageToken);
            }
            Assert.Equal("会话已过期，请重新登录", shown);
        }

        [Fact]
        public void SearchChannelByName()
        {
            // The keyword matches two camera names, and they come back in the order cam-004,
            // cam-005.
            var found = ChannelServerContext.SearchChannelByName("{\"Keyword\":\"路口\",\"PageNo\":1,\"PageSize\":10}");
            Assert.Equal(new[] { "cam-004", "cam-005" }, found.Select(c => c.Id));
        }

        [Fact]
        public void FolderCamerasCarryTheirIconMembersAndStatus()
        {
            XHBase.CurrentUser = _platform.Login();
            // This is page 1 of size 10 with an empty keyword and zero filters, so it returns
            // grp-111's two cameras through the Dal directly.
            var proto = XHChannelInfoDal.AsyncGetTwoGroupList(new Channelgroupinfo { Id = "grp-111" }, 1, 10, PririBexRequestUrl.GetPlatformListRequestUri, "", 0, 0, 0).CameraInfos;
            // Both paths must map the platform's codes to the same six icon fields and status.
            foreach (var cameras in new[] { proto, ChannelServerContext.GetChannelList("{\"Id\":\"grp-111\"}") })
            {
                // Each entry reads "Id DevType/PoliceType/Location/Status/Quality/Category". The
                // only fields that differ are status (cam-002 is 1, online; cam-003 is 0, offline)
                // and quality.
                Assert.Equal(new[] { "cam-002 2/1/2/1/2/2", "cam-003 2/1/2/0/1/2" }, cameras.Select(c =>
                    $"{c.Id} {c.Icon_Dev_Type_Id}/{c.Icon_CameraPoliceType}/{c.Icon_Location_Type}/{c.Icon_CameraStatus}/{c.Icon_Cameraquality}/{c.Icon_ConstcategoryId}"));
                // Each view reads its own names of the platform's codes: 1 online, 0 offline.
                Assert.All(new[] { CameraStatus.ON, CameraStatus.Online, CameraStatus.Normal }, s => Assert.Equal(s, cameras[0].CameraStatus1));
                Assert.All(new[] { CameraStatus.OFF, CameraStatus.OutOfLine }, s => Assert.Equal(s, cameras[1].CameraStatus1));
            }
        }

        [Fact]
        public void SearchWithoutFolderFindsEveryMatchingCamera()
        {
            XHBase.CurrentUser = _platform.Login();
            var url = PririBexRequestUrl.GetPlatformListRequestUri;
            // The first search returns four cameras in folder order; adding a keyword narrows it
            // to the two whose names match.
            Assert.Equal(new[] { "cam-002", "cam-003", "cam-004", "cam-005" }, XHChannelInfoDal.SearchCameras(url, "", 23, 0, 0, 1).Select(c => c.Id));
            Assert.Equal(new[] { "cam-002", "cam-003" }, XHChannelInfoDal.SearchCameras(url, "小学", 0, 0, 0, 1).Select(c => c.Id));
            // With a folder, the keyword stays within it: the folder below it and no camera right in it.
            var folder = XHChannelInfoDal.AsyncGetTwoGroupList(new Channelgroupinfo { Id = "grp-11" }, 1, 10, url, "小学", 0, 0, 0);
            Assert.Equal(("grp-111", 0), (folder.GroupInfos.Single().Id, folder.CameraInfos.Count));
        }

        [Fact]
        public void PoiGroupsKeepTheirParents()
        {
            // The request object is an anonymous type. Three groups come back, and a nested group
            // keeps its parent id.
            var groups = ChannelServerContext.AsyncGetPoiAllGroupInfo(new { UserId = "1" });
            Assert.Equal(3, groups.Count);
            Assert.Equal("poi-1", groups.Single(g => g.Groupname == "实验小学").Parentid);
        }

        [Fact]
        public async Task CameraDetailByIdAndAsync()
        {
            // The detail carries the camera name, org name, coordinates as one comma-joined
            // string, and manufacturer.
            var detail = ChannelServerContext.GetCameraDetailById("{\"Id\":\"cam-001\"}");
            Assert.Equal(("人民广场东", "刑侦支队", "118.78,32.04", "海康"), (detail.cameraName, detail.orgName, detail.jwd, detail.manufacturername));
            Assert.Equal("C004", (await ChannelServerContext.GetCameraDetailByIdAsync("{\"Id\":\"cam-004\"}")).cameraCode);
            // An unknown id gives null from both the sync and the async form, not an exception.
            Assert.Null(ChannelServerContext.GetCameraDetailById("{\"Id\":\"none\"}"));
            Assert.Null(await ChannelServerContext.GetCameraDetailByIdAsync("{\"Id\":\"none\"}"));
        }

        [Fact]
        public void ModifyCameraPropertyRenames()
        {
            // The reply text carries retCode "000", and reading the camera again shows the new
            // name in the shared server data.
            Assert.Contains("\"000\"", ChannelServerContext.ModifyCameraProperty("{\"Id\":\"cam-006\",\"CameraName\":\"商场北入口\"}"));
            Assert.Equal("商场北入口", ChannelServerContext.GetCameraDetailById("{\"Id\":\"cam-006\"}").cameraName);
        }

        [Fact]
        public void FolderAndCameraConvertByType()
        {
            // ChannelinfoService.Convert maps a type 1 item to a folder (pid becomes Parentid,
            // name becomes Groupname), and ConvertCameraInfo maps a type 2 item to a camera
            // (cameraName becomes Name).
            var folder = ChannelinfoService.Convert(new XHCameraInfo { id = "t1", pid = "0", name = "我的主题", type = 1 });
            var camera = ChannelinfoService.ConvertCameraInfo(new XHCameraInfo { id = "cam-001", pid = "t1", cameraName = "人民广场东", type = 2 });
            Assert.Equal(("t1", "0", "我的主题", 1), (folder.Id, folder.Parentid, folder.Groupname, folder.type));
            Assert.Equal(("cam-001", "t1", "人民广场东", 2), (camera.Id, camera.Pid, camera.Name, camera.type));
        }

        [Fact]
        public void EmptyReplyThrowsRequestFailed()
        {
            // A server without camera data fails each camera request (HTTP 500), which the client reads as an empty reply.
            var store = _platform.Server.Store;
            // The camera data is saved, then swapped for an empty object, and restored in finally
            // so the other tests keep their cameras.
            var saved = store.Data["camera"];
            store.Data["camera"] = new JObject();
            try
            {
                var service = new AAAService();
                // Every one of these AAA and channel calls must fail with the same request-failed
                // message.
                Action[] calls =
                {
                    () => service.GetAllLabels("1"), () => service.GetSublevelLabels("1", "L1"),
                    () => service.GetLabelChannelList("1", "1", "", "", 1), () => service.GetPlatformOnlineCount("1", "plat-1"),
                    () => ChannelServerContext.GetChannelList("{}"), () => ChannelServerContext.GetChannelGroupList("{}"),
                    () => ChannelServerContext.SearchChannelByName("{}"), () => ChannelServerContext.GetCameraDetailById("{\"Id\":\"cam-001\"}"),
                    () => ChannelServerContext.AsyncGetPoiAllGroupInfo(new { UserId = "1" })
                };
                foreach (var call in calls)
                {
                    Assert.Equal("3A服务：请求失败.", Assert.Throws<Exception>(call).Message);
                }
                // ChannelinfoServerContext reports the same empty reply with its own message.
                Assert.Equal("日志记录:服务请求返回为空", Assert.Throws<Exception>(() => ChannelinfoServerContext.GetChannelinfoByIds("1", "cam-001")).Message);
            }
            finally
            {
                store.Data["camera"] = saved;
            }
        }
    }
}
