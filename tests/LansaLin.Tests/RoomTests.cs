/*
 * Logs in and checks war-room look-ups of ChannelServerContext: a user's rooms, one room, its
 * members and the cameras shared with a user. It also checks a virtual-camera rename and the
 * failure-kind dictionary.
 */
using System.Linq;
using LansaLin.Models.Entities;
using LansaLin.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// War rooms, virtual-camera rename and failure kinds of ChannelServerContext against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class RoomTests
    {
        private readonly PlatformFixture _platform;

        public RoomTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        /// <summary>
        /// Parses a reply and takes one string field from each item of the named list, keeping
        /// their order.
        /// </summary>
        private static string[] Values(string reply, string list, string field)
        {
            return JObject.Parse(reply)[list].Select(t => (string)t[field]).ToArray();
        }

        [Fact]
        public void RoomsMembersAndSharedCameras()
        {
            _platform.Login();
            Assert.Equal(new[] { "R1" }, Values(ChannelServerContext.GetUserRoomInfo("{\"userid\":\"2\"}"), "roomList", "roomId"));
            Assert.Equal("专案指挥室", (string)JObject.Parse(ChannelServerContext.GetRoomInfo("{\"roomId\":\"R1\"}"))["room"]["name"]);
            // An unknown room gives retCode 002 in the reply.
            Assert.Equal("002", (string)JObject.Parse(ChannelServerContext.GetRoomInfo("{\"roomId\":\"R9\"}"))["retCode"]);
            Assert.Equal(new[] { "管理员", "张三" }, Values(ChannelServerContext.GetRoomUserInfo("{\"roomId\":\"R1\"}"), "userList", "nickName"));
            Assert.Equal(new[] { "cam-002", "cam-003" }, Values(ChannelServerContext.GetUserSharedCameraInfo("{\"roomId\":\"R1\",\"userid\":\"2\"}"), "cameraList", "id"));
        }

        [Fact]
        public void VirtualCameraRenameAndFailureKinds()
        {
            _platform.Login();
            var plain = new MatrixVirtualCameraModel { virCameraid = "cam-001", virName = "大厅" };
            // The rename for cam-001 is refused with retCode 002.
            Assert.Equal("002", (string)JObject.Parse(ChannelServerContext.UpdateMatrixVirtualCameraInfo(JsonConvert.SerializeObject(plain)))["retCode"]);
            // KIND takes a comma-separated list, and the entries come back grouped by kind, two
            // per kind here.
            var kinds = Values(ChannelServerContext.GetArrayFailureType("{ \"KIND\":\"device_fail_level,device_fail_type\"}"), "infodictionaryList", "Kind");
            Assert.Equal(new[] { "device_fail_level", "device_fail_level", "device_fail_type", "device_fail_type" }, kinds);
        }
    }
}
