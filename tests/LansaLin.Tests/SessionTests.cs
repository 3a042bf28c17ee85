/*
 * Checks that calls made after login carry the session, and that a missing or closed session
 * produces a balloon message in place of a result. Balloons records every balloon published on the
 * default messenger while an action runs, so a test can compare exactly what the user would see.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mvvm;
using LansaLin.Commons;
using LansaLin.IModule;
using LansaLin.Service;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Job 2: after login every request carries the session; without a known one the stand-in answers
    /// "005", which HttpWebServerContext turns into a balloon message.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class SessionTests
    {
        private readonly PlatformFixture _platform;

        public SessionTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        private static List<string> Balloons(Action action)
        {
            var balloons = new List<string>();
            // A fresh recipient object ties the registration to this call alone, so unregistering
            // it removes only this handler.
            var recipient = new object();
            // Each balloon is recorded as its two items joined by a colon, the form the expiry
            // test compares against.
            Messenger.Default.Register<Tuple<string, object>>(recipient, MessengerTokenEnum.BalloonMessageToken, m => balloons.Add(m.Item1 + ":" + m.Item2));
            try
            {
                action();
            }
            finally
            {
                // Unregistering in finally keeps handlers from piling up on the shared default
                // messenger across tests.
                Messenger.Default.Unregister<Tuple<string, object>>(recipient, MessengerTokenEnum.BalloonMessageToken);
            }
            return balloons;
        }

        [Fact]
        public void SessionIsSentAndAccepted()
        {
            var user = _platform.Login();
            Assert.Empty(Balloons(() => Assert.NotNull(UserInfoServerContext.AsynFindUser(user.Id, "1"))));
            // With the stored session cleared, the next request goes out without one. That call
            // returns null and raises exactly one balloon.
            WebClientHelp.SessionId = null;
            Assert.Single(Balloons(() => Assert.Null(UserInfoServerContext.AsynFindUser(user.Id, "1"))));
        }

        [Fact]
        public void ExpiredSessionShowsBalloon()
        {
            var user = _platform.Login();
            // Closing the session on the server while the client still holds its id reproduces an
            // expired session.
            _platform.Server.Store.CloseSession(user.SessionId);
            var balloons = Balloons(() => Assert.Null(UserInfoServerContext.AsynFindUser(user.Id, "1")));
            Assert.Equal(new[] { "ShowFancyBalloon:会话已过期，请重新登录" }, balloons);
        }
    }
}
