/*
 * Drives ChannelServerContext's alarm calls with raw JSON request strings and reads the JSON
 * replies with Newtonsoft, checking retCode and list fields. The single test chains its calls: it
 * links two cameras to an alarm and reads them back, then checks the alarm of a video file, one
 * user's alarms, one alarm's videos, the per-IP counts and the platform list.
 */
using System.Linq;
using LansaLin.Service;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Alarms and their cameras and videos, and the platform list, of ChannelServerContext against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class AlertTests
    {
        private readonly PlatformFixture _platform;

        public AlertTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        /// <summary>
        /// Pulls one string field from each item of a named reply array and keeps their order, so
        /// the sequence asserts check order too.
        /// </summary>
        private static string[] Values(string reply, string list, string field)
        {
            return JObject.Parse(reply)[list].Select(t => (string)t[field]).ToArray();
        }

        [Fact]
        public void AlarmCamerasVideosAndCounts()
        {
            _platform.Login();
            var set = ChannelServerContext.SetAddAlertRecordCamera("{\"alertId\":\"AL-3\",\"cameraIds\":[\"cam-002\",\"cam-003\"]}");
            Assert.Equal("000", (string)JObject.Parse(set)["retCode"]);
            Assert.Equal(new[] { "cam-002", "cam-003" }, Values(ChannelServerContext.GetAllAlertOrRecordCamera("{\"alertId\":\"AL-3\"}"), "cameraList", "id"));
            // A request with an empty camera list is refused with retCode "002" in the reply
            // rather than an exception.
            Assert.Equal("002", (string)JObject.Parse(ChannelServerContext.SetAddAlertRecordCamera("{\"alertId\":\"AL-9\",\"cameraIds\":[]}"))["retCode"]);

            // The reply for video file VF-2 nests its alarm, and that alarm carries a list of two
            // cameras.
            var alert = JObject.Parse(ChannelServerContext.GetAlertRecordAndCameraInfo("{\"fileId\":\"VF-2\"}"))["alert"];
            Assert.Equal("路口事故", (string)alert["title"]);
            Assert.Equal(2, alert["cameraList"].Count());
            Assert.Equal(new[] { "AL-1", "AL-3" }, Values(ChannelServerContext.GetAlertUserInfo("{\"userid\":\"1\"}"), "alertList", "alertId"));
            Assert.Equal(new[] { "VF-1" }, Values(ChannelServerContext.GetXhAlarmVideo("{\"alertId\":\"AL-1\"}"), "videoList", "fileId"));
            var counts = JObject.Parse(ChannelServerContext.GetAlarmIpCount("{}"))["list"];
            Assert.Equal(2, (int)counts[0]["count"]);
            Assert.Equal(new[] { "市局视频平台", "社会资源平台", "电视墙虚拟镜头" }, Values(ChannelServerContext.GetAllPlatlist("{}"), "platList", "name"));
        }
    }
}
