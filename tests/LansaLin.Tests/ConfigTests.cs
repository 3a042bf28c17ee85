using System;
using LansaLin.Entities.Entities;
using LansaLin.Service.ServerContext;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Job 3: client configuration (every address points at the stand-in), server time, SDK error texts.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class ConfigTests
    {
        private readonly PlatformFixture _platform;

        public ConfigTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void ConfigTimeAndSdkErrors()
        {
            var user = _platform.Login();
            // GetConfig must return null for the freshly logged-in user before
            // ClientConfig.Instance is read; other test constructors assert the same thing.
            Assert.Null(ConfigServerContext.GetConfig(user.Id));
            var config = ClientConfig.Instance;
            Assert.Equal("127.0.0.1", config.Server_53_Ip);
            Assert.Equal(_platform.Port.ToString(), config.MapServerPort);
            Assert.Equal("ws://127.0.0.1:" + _platform.Port + "/websocket", config.Server_34_Url);
            Assert.Equal("127.0.0.1", ConfigServerContext.GetXinlingConfig(user.Id).ExternalIp);
            // Server time must lie within one minute either side of the local clock, which allows
            // for small skew and request delay.
            Assert.InRange(ServerInfoService.GetCurrentDateTimeFromServer(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            // Assert.Single requires exactly one error record for this timestamp string, and its
            // ErrorCode must be "2".
            Assert.Equal("2", Assert.Single(XhSdkErrorService.GetSdkErrorFrom3A(user.Id, "20250601000000")).ErrorCode);
        }
    }
}
