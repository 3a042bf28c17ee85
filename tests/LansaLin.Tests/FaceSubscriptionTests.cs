/*
 * Tests FaceSubscriptionServiceContext against the fixture's HTTP and WebSocket servers: login by
 * police number, task subscribe, start, revoke and delete, alarms pushed over the socket, history
 * and feedback. The constructor points both app settings at the fixture. It logs in only while the
 * static UserId is null, so one login serves every test. Tasks are added through a helper that
 * loads the library list, subscribes and then looks the new task up by name in the current list.
 */
using System.Linq;
using System.Threading;
using LansaLin.Service.ServerContext;
using LansaLin.Service.ServerJsonModel.FaceSubscription;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Face subscription: WebSocket login and alarm push, tasks, libraries, history and feedback.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class FaceSubscriptionTests
    {
        public FaceSubscriptionTests(PlatformFixture platform)
        {
            platform.Login("zhangsan", "Zs@123456");
            PlatformFixture.SetAppSetting("FaceSubscriptionServer", "http://127.0.0.1:" + platform.Port + "/");
            // The socket port is read from the fixture's faceSubscription store area, not from the
            // HTTP port.
            PlatformFixture.SetAppSetting("FaceSubscriptionSocketServer", "ws://127.0.0.1:" + platform.Server.Store.Area("faceSubscription")["socketPort"] + "/websocket");
            if (FaceSubscriptionServiceContext.UserId == null)
            {
                Assert.True(LogIn("000002"));
            }
        }

        /// <summary>
        /// The login result arrives through OnLoginEvent, so the handler is set before Login is
        /// called. The call waits up to three seconds and returns false if no login event comes.
        /// </summary>
        private static bool LogIn(string policeNo)
        {
            var done = new ManualResetEventSlim();
            FaceSubscriptionServiceContext.OnLoginEvent = done.Set;
            FaceSubscriptionServiceContext.Login(policeNo);
            return done.Wait(3000);
        }

        private static string AddTask(string name)
        {
            // Loads the subscription libraries before subscribing; the task detail later lists
            // them with threshold 80, as "ZT-80,SD-80".
            FaceSubscriptionServiceContext.GetSubLibList();
            Assert.Equal("000", FaceSubscriptionServiceContext.SubscribeTask(new SubscribeTaskInfo { Name = name, Cameras = "S01,S02", Threshold = 80 }).RetCode);
            // SubscribeTask does not return an id, so the id is found by name in the current task
            // list. This makes task names unique in each test.
            return FaceSubscriptionServiceContext.GetTaskList(TaskTypeEnum.Current).Data.Single(t => t.Name == name).Id;
        }

        [Fact]
        public void AnUnknownPoliceNumberIsNotLoggedIn()
        {
            // A failed login must not leave the user logged out for good: the valid number logs in
            // again and UserId is "2".
            Assert.False(LogIn("999999"));
            Assert.True(LogIn("000002"));
            Assert.Equal("2", FaceSubscriptionServiceContext.UserId);
        }

        [Fact]
        public void StartedTaskPushesItsAlarmsWhichAreFedBack()
        {
            var pushed = new ManualResetEventSlim();
            PubAlarmMsg alarm = null;
            // The message handler is set before StartTask so that the first pushed alarm is not
            // missed.
            FaceSubscriptionServiceContext.OnRecevieMessageAction = m => { alarm = m; pushed.Set(); };
            var id = AddTask("车站布控");
            Assert.Equal("ZT-80,SD-80", FaceSubscriptionServiceContext.GetTaskDetail(id, TaskTypeEnum.Current).Data.SubDatabase);
            Assert.Equal("000", FaceSubscriptionServiceContext.StartTask(id).RetCode);
            Assert.True(pushed.Wait(3000));
            Assert.Equal("车站布控", alarm.Extend.PersonInfo.TaskName);
            // Starting the task puts two messages for it into history.
            Assert.Equal(2, FaceSubscriptionServiceContext.GetHistoryMessage(10, 1).Data.Count(p => p.TaskId == id));
            Assert.Equal("000", FaceSubscriptionServiceContext.SendFeedback().RetCode);
            // Sending feedback clears history; a second feedback with nothing left answers "002".
            Assert.Empty(FaceSubscriptionServiceContext.GetHistoryMessage(10, 1).Data);
            Assert.Equal("002", FaceSubscriptionServiceContext.SendFeedback().RetCode);
        }

        [Fact]
        public void TaskIsRevokedToHistoryThenDeleted()
        {
            var id = AddTask("撤销布控");
            Assert.Equal(2, FaceSubscriptionServiceContext.GetTaskDetail(id, TaskTypeEnum.Current).Data.CameraList.Count);
            // Cancel moves the task from the current list to history, where its detail can still
            // be read.
            Assert.Equal("000", FaceSubscriptionServiceContext.RevokeTask(id, TaskRevokeEnum.Cancel).RetCode);
            Assert.Equal("撤销布控", FaceSubscriptionServiceContext.GetTaskDetail(id, TaskTypeEnum.History).Data.Name);
            Assert.Equal("000", FaceSubscriptionServiceContext.RevokeTask(id, TaskRevokeEnum.Delete).RetCode);
            // After Delete the task is gone, so deleting or starting it again answers "002".
            Assert.Equal("002", FaceSubscriptionServiceContext.RevokeTask(id, TaskRevokeEnum.Delete).RetCode);
            Assert.Equal("002", FaceSubscriptionServiceContext.StartTask(id).RetCode);
        }
    }
}
