/*
 * Points the map-server setting at the test platform's port, then asks for map tags inside a
 * circle, a fan and a rectangle and checks which tag names each shape returns. The fixture comes
 * from the collection, so the setting and the server are shared with every other test in it.
 */
using System.Linq;
using LansaLin.Service.ServerJsonModel.Vgis.Map;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Map tags inside a circle, a fan and a rectangle, from the map server named by "GoSunMapServer".
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class GoSunMapTests
    {
        private readonly PlatformFixture _platform;

        public GoSunMapTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void TagsInCircleFanAndRectangle()
        {
            // This setting holds host and port in one value, unlike ServerIp and ServerPort, and
            // nothing resets it after the test.
            PlatformFixture.SetAppSetting("GoSunMapServer", "127.0.0.1:" + _platform.Port);
            var circle = GoSunServerContext.GetMapTagsByCircle(new GetMapTagsByCircleRequest { px = 120.1, py = 30.2, radius = 120 });
            var fan = GoSunServerContext.GetMapTagsByFan(new GetMapTagsByFanRequest { px = 120.1, py = 30.2, radius = 200, Pan = 90, AngleHorizontal = 60 });
            var box = GoSunServerContext.GetMapTagsByRectangle(new GetMapTagsByRectangleRequest { layertype = 1, xmin = 120.09, ymin = 30.2, xmax = 120.1, ymax = 30.22, name = "东门" });
            Assert.Equal(2000, circle.state);
            // Cameras are joined first, then roads, then buildings, so the expected string fixes
            // both the names and the order of the categories.
            Assert.Equal("东门路口北|东门路|东门文化中心", string.Join("|", circle.data.camera.Concat<IMapTagData>(circle.data.road).Concat(circle.data.building).Select(t => t.name)));
            // With radius 200, pan 90 and a 60-degree horizontal angle, exactly one camera comes
            // back and no road.
            Assert.Equal("东门路口东", fan.data.camera.Single().name);
            Assert.Empty(fan.data.road);
            Assert.Equal("东门路口北", box.data.camera.Single().name);
            Assert.Empty(box.data.building);
        }
    }
}
