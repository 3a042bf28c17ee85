/*
 * Logs in, then exercises ChannelServerContext map calls that take and return JSON strings: saving
 * a POI key area, GPS history and area queries, and camera look-ups by address or id, by tree type
 * and by distance. Successful results are checked in the parsed JSON or in the server Store, while
 * failures appear as a retCode field in the reply.
 */
using System.Linq;
using LansaLin.Service;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// POI key areas, GPS and camera look-ups of ChannelServerContext against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class MapTests
    {
        private readonly PlatformFixture _platform;

        public MapTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void KeyAreaGpsAndCameraLookUps()
        {
            _platform.Login();
            // The save reply carries the new area's id, which is then used to find the stored
            // record.
            var saved = JObject.Parse(ChannelServerContext.SavePoiKeyAreas("{\"pid\":\"poi-11\",\"name\":\"校门口\",\"polygon\":\"118.78,32.04;118.79,32.04;118.79,32.05\"}"));
            Assert.Equal("校门口", (string)_platform.Server.Store.Find("maps", "keyAreas", "id", (string)saved["id"])["name"]);
            // An unknown pid is reported as retCode 002 in the reply, not as an exception.
            Assert.Equal("002", (string)JObject.Parse(ChannelServerContext.SavePoiKeyAreas("{\"pid\":\"poi-9\",\"name\":\"a\",\"polygon\":\"b\"}"))["retCode"]);

            // Only points inside the start and end window come back, which gives two longitudes in
            // order.
            var track = JObject.Parse(ChannelServerContext.GetGpsHistoryInfo("{\"deviceId\":\"car-1\",\"startTime\":\"2026-03-01 09:05:00\",\"endTime\":\"2026-03-01 09:30:00\"}"))["list"];
            Assert.Equal(new[] { 118.78, 118.79 }, track.Select(p => (double)p["lon"]));
            var inside = JObject.Parse(ChannelServerContext.GetGpsMobileAreaInfo("{\"minX\":118.7,\"minY\":32.0,\"maxX\":118.8,\"maxY\":32.06}"))["list"];
            Assert.Equal(new[] { "car-1" }, inside.Select(p => (string)p["deviceId"]));

            Assert.Equal("cam-001", (string)JObject.Parse(ChannelServerContext.GetChannelByIpOrId("{\"ipOrId\":\"192.0.2.11\"}"))["channel"]["id"]);
            Assert.Equal("002", (string)JObject.Parse(ChannelServerContext.GetChannelByIpOrId("{\"ipOrId\":\"cam-9\"}"))["retCode"]);
            Assert.Equal(new[] { "按组织机构", "按行政区划" }, JObject.Parse(ChannelServerContext.GetCameraTreeShowTypeJson())["result"].Select(t => (string)t["Name"]));
            // Cameras within distance 1000 of cam-001 are listed, and cam-001 itself is not among
            // them.
            var near = JObject.Parse(ChannelServerContext.GetPeripheryCameraJson("{\"id\":\"cam-001\",\"distance\":1000}"))["cameraList"];
            Assert.Equal(new[] { "cam-002", "cam-003" }, near.Select(c => (string)c["id"]));
        }
    }
}
