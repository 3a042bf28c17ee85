/*
 * Runs LansaLin.Dal and LansaLin.XHLog calls as a logged-in user, because these calls read the
 * user from the static XHBase.CurrentUser. The tests cover POI cameras and tree show types, the
 * patrol group lifecycle, and function and history rights compared between two accounts. They also
 * cover the operation log: it is posted to the server while the session is valid. When the post
 * fails it is handed over a named pipe to a LogServer, which the test starts and stops itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LansaLin.Commons;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Service;
using LansaLin.Service.Commons;
using LansaLin.XHLog;
using Newtonsoft.Json.Linq;
using XHLogService;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// LansaLin.Dal and LansaLin.XHLog for the logged-in user (XHBase.CurrentUser) against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class DalTests
    {
        private readonly PlatformFixture _platform;

        public DalTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        /// <summary>
        /// Logs in and makes the user the current one, as the host does.
        /// </summary>
        private Userinfo LogIn(string loginName = "admin", string password = "Admin@123")
        {
            // The assignment is also the return value, so callers get the logged-in user and the
            // static current user is already set for the Dal calls that follow.
            return XHBase.CurrentUser = _platform.Login(loginName, password);
        }

        [Fact]
        public void PoiCamerasAndTreeShowTypesComeFromTheServer()
        {
            LogIn("zhangsan", "Zs@123456");
            Assert.Equal(new[] { "cam-002", "cam-003" }, XHChannelInfoDal.GetPoiCameras("poi-11").Select(c => c.Id));
            // A POI without cameras yields an empty sequence, not null.
            Assert.Empty(XHChannelInfoDal.GetPoiCameras("poi-2"));
            Assert.Equal(new[] { "按组织机构", "按行政区划" }, XHChannelInfoDal.GetCameraTreeShowType().Select(t => t.Name));
        }

        [Fact]
        public void PatrolGroupsAreTheCurrentUsers()
        {
            var user = LogIn();
            var group = new Patrolgroup { Id = Guid.NewGuid().ToString("N"), Patrolname = "夜巡", Patroltimeinterval = 20 };
            XHPatrolDal.AddNewPatrolGroup(group);
            // AddNewPatrolGroup fills in UserId from the current user; the test never sets it.
            Assert.Equal(user.Id, group.UserId);
            XHPatrolDal.AddChannelListToPatrolGroup(new List<Channeltopatrolgroup>
            {
                new Channeltopatrolgroup { Patrolgroupid = group.Id, Channelid = "cam-001" },
                new Channeltopatrolgroup { Patrolgroupid = group.Id, Channelid = "cam-002" }
            });
            // Deletes the first link the server returns, which leaves only cam-002 for the check
            // further down.
            XHPatrolDal.DeletePatrolChannelToPatrolGroup(PatrolServerContext.GetChanneltoPatrolGroupList(group)[0]);
            group.Patrolname = "夜巡二";
            XHPatrolDal.UpdatePatrolGroup(group);
            // The query filters by both user and group id, so other groups of the same user do not
            // affect Single or Empty.
            var query = new Patrolgroup { UserId = user.Id, Id = group.Id };
            Assert.Equal("夜巡二", PatrolServerContext.GetPatrolGroupList(query).Single().Patrolname);
            Assert.Equal("cam-002", PatrolServerContext.GetChanneltoPatrolGroupList(group).Single().Channelid);
            XHPatrolDal.DeletePatrolGroup(group);
            Assert.Empty(PatrolServerContext.GetPatrolGroupList(query));
        }

        [Fact]
        public void RightsFollowTheUsersGrants()
        {
            LogIn();
            Assert.True(FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.RealTimeView, "PtzControl"));
            // The null-conditional passes null on to CheckFunctionOperate if the user has no
            // module at that position.
            Assert.True(FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PATROL_ADD));
            Assert.True(FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(3)?.ModuleId));
            Assert.True(FunctionalAuthorityDal.CheckHistoryAuthority("plat-1", ""));
            // Switches the current user to the second account; each of its rights below differs
            // from admin's except Snapshot.
            LogIn("zhangsan", "Zs@123456");
            Assert.False(FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.RealTimeView, "PtzControl"));
            Assert.True(FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.RealTimeView, "Snapshot"));
            Assert.False(FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(3)?.ModuleId));
            Assert.False(FunctionalAuthorityDal.CheckHistoryAuthority("plat-1", ""));
        }

        [Fact]
        public void OperationLogIsPostedOrElseHandedToTheLogService()
        {
            LogIn();
            // With a valid session, the log entry goes straight to the server store. Because no
            // status argument is given, it is stored with Status 0 and SessionUserId "1".
            XHLogger.RabbitMqLog("admin", "013001115", "轮巡组新增成功", DateTime.Now, DateTime.Now);
            var stored = (JArray)_platform.Server.Store.Area("logs")["moduleOps"];
            Assert.Contains(stored, r => (string)r["OpCode"] == "013001115" && (string)r["SessionUserId"] == "1" && (int)r["Status"] == 0);

            // Listens on the pipe named by WindowsServiceTools.PIPE_NAME. The handler only signals
            // for the failing entry's op code, so earlier log traffic does not release the wait.
            var service = new LogServer(WindowsServiceTools.PIPE_NAME);
            var received = new ManualResetEventSlim();
            service.LogReceived += log => { if (log.SendData.Contains("013001004")) received.Set(); };
            service.Start();
            try
            {
                // An invalid session id makes the direct post fail. The entry is then sent to the
                // pipe service, which records the target URL and the JSON body.
                WebClientHelp.SessionId = "expired";
                XHLogger.RabbitMqLog("admin", "013001004", "轮巡组删除异常", DateTime.Now, DateTime.Now, 2, "g1", "00001", "超时");
                // Waits up to ten seconds for the pipe delivery, because it arrives on another
                // thread.
                Assert.True(received.Wait(10000));
                var log = service.Received.Single(l => l.SendData.Contains("013001004"));
                Assert.Equal(PririBexRequestUrl.AddLogModuleOpRequestUri, log.Url);
                Assert.Equal(("013001004", "00001"), ((string)JObject.Parse(log.SendData)["OpCode"], (string)JObject.Parse(log.SendData)["ErrorCode"]));
            }
            finally
            {
                // Stopped in finally so that the pipe is released even when an assertion fails.
                service.Stop();
            }
            // The failed entry must be absent from the server store, so it took only the pipe
            // path.
            Assert.DoesNotContain(stored, r => (string)r["OpCode"] == "013001004");
        }
    }
}
