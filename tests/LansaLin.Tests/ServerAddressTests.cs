/*
 * Checks that the login address is built from the configured server keys and moves to the spare
 * keys on demand. The switch is global, so the test always switches back.
 */
using LansaLin.Service.Commons;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// The 3A addresses follow the app settings, and the spare-server switch moves them.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class ServerAddressTests
    {
        private readonly PlatformFixture _platform;

        public ServerAddressTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void AddressesFollowServerKeysAndMoveToSpareKeys()
        {
            // Both spare keys are written before the switch, so the switched address can be
            // compared with known values.
            PlatformFixture.SetAppSetting("SpareServerIp", "127.0.0.2");
            PlatformFixture.SetAppSetting("SpareServerPort", "8081");
            Assert.Equal("http://127.0.0.1:" + _platform.Port + "/xEyeWeb/user/userLogin.do", PririBexRequestUrl.UserLoginRequestUri);
            PririBexRequestUrl.UseSpareServerUri();
            try
            {
                Assert.Equal("http://127.0.0.2:8081/xEyeWeb/user/userLogin.do", PririBexRequestUrl.UserLoginRequestUri);
            }
            finally
            {
                // Switching back in finally keeps the spare address out of the other tests in the
                // collection, even when the assertion fails.
                PririBexRequestUrl.UseDefaultServerUri();
            }
        }
    }
}
