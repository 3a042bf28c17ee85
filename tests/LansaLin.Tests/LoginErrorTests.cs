/*
 * Checks that login failures surface as distinct exception types: a wrong password, an unknown
 * user, and a refused connection when ServerPort names a port with no listener.
 */
using LansaLin.Service;
using Newtonsoft.Json;
using PlatformServer;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// The login failures the code tells apart: a wrong password, an unknown user, a refused connection.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class LoginErrorTests
    {
        private readonly PlatformFixture _platform;

        public LoginErrorTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void WrongPasswordAndUnknownUser()
        {
            Assert.Throws<LoginException>(() => _platform.Login("admin", "wrong"));
            Assert.Throws<UsernameException>(() => _platform.Login("nobody", "x"));
        }

        [Fact]
        public void RefusedConnectionGives009()
        {
            // FreePort gives a port nobody listens on, so the connection is refused. The finally
            // block restores the platform port, because app settings are shared by every test in
            // the collection.
            PlatformFixture.SetAppSetting("ServerPort", Server.FreePort().ToString());
            try
            {
                Assert.Throws<ConnectionRefusedException>(() => _platform.Login());
            }
            finally
            {
                PlatformFixture.SetAppSetting("ServerPort", _platform.Port.ToString());
            }
        }
    }
}
