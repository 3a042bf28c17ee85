/*
 * Runs AAAService's label, label-camera, platform-list, org-count and online-count calls against
 * the server behind the shared PlatformFixture, and checks the counts and items that server's
 * camera data yields. xUnit builds a new instance for each test, so the constructor's login runs
 * again before every test and each call has a session. Because the class belongs to the platform
 * collection, it shares one fixture with the other classes in that collection and does not run in
 * parallel with them.
 */
using System.Linq;
using LansaLin.Service;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Job 6: labels, label camera lists and the platform list, org count and online count of AAAService
    /// against the stand-in's camera data.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class AAAServiceTests
    {
        private readonly AAAService _service = new AAAService();

        public AAAServiceTests(PlatformFixture platform)
        {
            platform.Login();
        }

        [Fact]
        public void LabelsAndSublevelLabels()
        {
            // User "1" sees four labels in all, and the sublevel call returns only L1's two
            // children, in the order the assert expects.
            Assert.Equal(4, _service.GetAllLabels("1").Count);
            Assert.Equal(new[] { "学校", "医院" }, _service.GetSublevelLabels("1", "L1").Select(l => l.Name));
        }

        [Fact]
        public void LabelChannelListFiltersAndPages()
        {
            // With page 2 and a page size of 1, the two matches give Total 2 and Pages 2, and page
            // 2 holds only the second match, cam-003.
            var page = _service.GetLabelChannelList("1", "11", "实验", "L11", 2, 1);
            Assert.Equal((2, 2), (page.Total, page.Pages));
            Assert.Equal("cam-003", page.List.Single().Id);
        }

        [Fact]
        public void LabelChannelListPastTheEndIsEmpty()
        {
            // All three matches fit on page 1 of size 10, so page 5 lies past the end: Total still
            // reports 3 while the list is empty.
            var page = _service.GetLabelChannelList("1", "1", "", "L2", 5, 10);
            Assert.Equal(3, page.Total);
            Assert.Empty(page.List);
        }

        [Fact]
        public void PlatformListGivesTheCamerasOfAFolder()
        {
            var page = _service.GetPlatformList("1", "grp-111", 1, 10, "", 0, 0, 0, "");
            Assert.Equal(2, page.Total);
            var camera = page.List.First();
            Assert.Equal(("cam-002", "实验小学门口", "plat-1", "一大队"), (camera.Id, camera.Channelname, camera.PlatformId, camera.orgName));
        }

        [Fact]
        public void PlatformListOfAnUnknownFolderIsEmpty()
        {
            // An unknown folder gives an empty page here and no exception.
            var page = _service.GetPlatformList("1", "none", 1, 10, "", 0, 0, 0, "");
            Assert.Equal(0, page.Total);
            Assert.Empty(page.List);
        }

        [Fact]
        public void PlatformCountGivesTheOrgsOfTheCamerasOrTheSampleOrg()
        {
            var city = _service.GetPlatformCount("1", "grp-12", 1, 10, "", 0, 0, 0, "").ChildrenOrgs.Single();
            Assert.Equal("1", city.Id);
            Assert.Equal("交警支队", city.ChildrenOrgs.Single().Name);
            // When the folder is unknown, the result still holds one fallback org and is not
            // empty.
            Assert.Equal("示例机构", _service.GetPlatformCount("1", "none", 1, 10, "", 0, 0, 0, "").ChildrenOrgs.Single().Name);
        }

        [Fact]
        public void PlatformOnlineCountOrNullForAnUnknownPlatform()
        {
            var count = _service.GetPlatformOnlineCount("1", "plat-1");
            Assert.Equal((5, 3), (count.count, count.onlineCount));
            // An unknown platform gives null, not a count of zero.
            Assert.Null(_service.GetPlatformOnlineCount("1", "none"));
        }
    }
}
