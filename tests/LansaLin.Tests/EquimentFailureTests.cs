/*
 * Reports one camera failure with fixed values through EquimentFailureServiceContext. It then
 * checks what the fixture stored and that a reply code other than "000" is thrown as an Exception
 * carrying the server's message.
 */
using System;
using System.Linq;
using LansaLin.Service.ServerContext;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Reporting a camera failure against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class EquimentFailureTests
    {
        private readonly PlatformFixture _platform;

        public EquimentFailureTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        private static void Report(string userId)
        {
            // All arguments are fixed, so the two tests differ only in the user id.
            EquimentFailureServiceContext.ReportEquimentFailure(userId, "cam-001", "人民广场东", "C001", "人民广场东门", 1, "图像故障", "黑屏", 2,
                "画面全黑", new DateTime(2026, 3, 1, 8, 30, 0), 1, "巡检", 0);
        }

        [Fact]
        public void ReportIsKept()
        {
            _platform.Login();
            Report("1");
            var report = ((JArray)_platform.Server.Store.Area("failures")["reports"]).Last();
            Assert.Equal("cam-001", (string)report["cameraId"]);
            // The DateTime argument is stored as text in the yyyy-MM-dd HH:mm:ss form.
            Assert.Equal("2026-03-01 08:30:00", (string)report["OccTime"]);
        }

        [Fact]
        public void ReplyOtherThan000ThrowsItsMessage()
        {
            _platform.Login();
            // For user id "999" the reply is not "000", and the message text from the reply
            // becomes the exception message.
            Assert.Equal("用户不存在", Assert.Throws<Exception>(() => Report("999")).Message);
        }
    }
}
