/*
 * Checks what the static server-context classes and AAAService return for users, watermarks,
 * online status, the org tree, client modules, operation rights, PTZ status and label history.
 * Each test logs in through the shared fixture first, and the logged-in user's Id is the caller id
 * for the lookups that take one.
 */
using System.Linq;
using LansaLin.Service;
using LansaLin.Service.ServerContext;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Job 4: users, rights and the org tree.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class UserTests
    {
        /// <summary>
        /// The fixture is shared by every test class in the platform collection, so these tests
        /// read the same platform instance and its data.
        /// </summary>
        private readonly PlatformFixture _platform;

        public UserTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void UsersAndOrgTree()
        {
            var user = _platform.Login();
            // The ids must come back exactly in the order 11, 12, 1, so a change in result
            // ordering fails this test even if the same users are found.
            Assert.Equal(new[] { "11", "12", "1" }, UserInfoServerContext.AsynFindUser(user.Id, "1").Select(u => u.id));
            Assert.Equal("张三", UserInfoServerContext.AsynFindUserByIdOrKeyword(user.Id, "11", "张").Single().nickName);
            Assert.Equal("一大队", UserInfoServerContext.FindUserAndOrgInfoByUserId("2").UserMap.OrgName);
            Assert.Equal(2, UserInfoServerContext.GetUserwatermark(user.Id).Count);
            var online = XHOnlineUserServiceContext.GetXhOnlineUser(user.Id);
            Assert.Equal("admin", online.LoginName);
            Assert.True(online.OnlineCount >= 1);
            var root = new AAAService().GetAllOrgsByUserId(user.Id);
            var city = Assert.Single(root.ChildrenOrgs);
            Assert.Equal(new[] { "刑侦支队", "交警支队" }, city.ChildrenOrgs.Select(o => o.Name));
            Assert.Equal("一大队", city.ChildrenOrgs[0].ChildrenOrgs.Single().Name);
        }

        [Fact]
        public void ModulesOperationsAndPtzRights()
        {
            _platform.Login();
            Assert.Equal("LiveView", CompetenceServerContext.GetClientModuleDirect("2").Single().ModuleCode);
            Assert.Equal(new[] { "Snapshot" }, CompetenceServerContext.GetOperateByUid("2", "1").Select(o => o.OperateCode));
            Assert.Equal(1, UserPtzStatusServiceContext.AsyncGetUserPtzStatus("1", "cam-001"));
            Assert.Equal(0, UserPtzStatusServiceContext.GetUserPtzStatus("2", "cam-001"));
            Assert.Equal(new[] { "cam-003" }, CommonServerContext.GetPlatforlaberHistory("2").ListHistory);
        }
    }
}
