/*
 * Points ClientConfig's Server_43 address at the platform port, logs a PTT account in, starts a
 * video with the returned token and checks target look-ups. It then runs a LocalPttClient on the
 * same Store and sends it a login command and a call command. ClientConfig is process-wide, so
 * these settings remain after the test.
 */
using LansaLin.Entities.Entities;
using LansaLin.Service.ServerContext;
using Newtonsoft.Json.Linq;
using PlatformServer;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// 4G PTT: login and video on the PTT server (Server_43), commands to the local PTT client.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class PttTests
    {
        private readonly PlatformFixture _platform;

        public PttTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void LoginVideoAndLocalCall()
        {
            ClientConfig.Instance.Server_43_Ip = "127.0.0.1";
            ClientConfig.Instance.Server_43_Port = _platform.Port.ToString();
            var login = JObject.Parse(MicroServer.Micro4Gpttlogin("{\"account\":\"4g001\",\"password\":\"Ptt@123\"}"));
            // The token is taken from the login reply's data, and the video reply must name the
            // logged-in account as its source.
            var video = JObject.Parse(MicroServer.SentMicro4Gpttvideo("{\"token\":\"" + login["data"]["token"] + "\",\"targetId\":\"T1001\"}", null));
            Assert.Equal("4g001", (string)video["data"]["sourceId"]);
            // T1003 and an unknown target give different retCodes, 004 and 002.
            Assert.Equal("004", (string)JObject.Parse(MicroServer.GetTargetVideo("T1001", "T1003"))["retCode"]);
            Assert.Equal("002", (string)JObject.Parse(MicroServer.GetTargetVideo("T1001", "T9999"))["retCode"]);
            // The using block disposes the local client when the commands are done.
            using (var client = new LocalPttClient())
            {
                client.Start(_platform.Server.Store);
                // The login command goes first and its reply is not checked; the call command
                // follows it.
                MicroServer.SendLoaclPC4Gptt("T1002", "{\"method\":5,\"account\":\"4g001\",\"password\":\"Ptt@123\"}");
                var call = JObject.Parse(MicroServer.SendLoaclPC4Gptt("T1002", "{\"method\":\"startIndividualCall\",\"id\":\"T1002\"}"));
                Assert.Equal("T1002", (string)call["data"]["calls"][0]["ids"][0]);
            }
        }
    }
}
