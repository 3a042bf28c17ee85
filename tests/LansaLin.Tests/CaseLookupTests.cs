/*
 * Calls ChannelServerContext's case methods with raw JSON strings and parses the JSON replies:
 * adding a case, finding cases by type and keyword, reading one case by number and listing one
 * dictionary kind. The add is also checked in the server's stored records, cover image path
 * included.
 */
using System.Linq;
using LansaLin.Service;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// The raw-string case calls of ChannelServerContext against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class CaseLookupTests
    {
        private readonly PlatformFixture _platform;

        public CaseLookupTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void AddFindAndLookUpCases()
        {
            _platform.Login();
            Assert.Equal("000", (string)JObject.Parse(ChannelServerContext.AddCase("{\"ajbh\":\"A2026030002\",\"userid\":\"1\",\"coverimagepath\":\"/c.jpg\"}"))["retCode"]);
            // This reads the server's store directly, so it shows that the cover image path itself
            // was saved.
            Assert.Contains(_platform.Server.Store.Area("cases")["records"], r => (string)r["ajbh"] == "A2026030002" && (string)r["coverimagepath"] == "/c.jpg");
            var page = JObject.Parse(ChannelServerContext.GetCaseNameAndNO("{\"userid\":\"1\",\"ajlx\":\"01\",\"condition\":\"抢劫\",\"pageSize\":10,\"currentPage\":1}"));
            Assert.Equal(new[] { "A2026030002" }, page["PageResult"]["List"].Select(c => (string)c["ajbh"]));
            Assert.Equal("西门斗殴", (string)JObject.Parse(ChannelServerContext.GetCaseInfoByNO("{\"ajbh\":\"A2026030003\"}"))["caseInfo"]["ajmc"]);
            // An unknown case number comes back as retCode "002" inside the reply, not as an
            // exception.
            Assert.Equal("002", (string)JObject.Parse(ChannelServerContext.GetCaseInfoByNO("{\"ajbh\":\"X1\"}"))["retCode"]);
            var kinds = JObject.Parse(ChannelServerContext.GetInfoDictionaryList("{\"userid\":\"1\",\"kind\":\"车辆类型\"}"))["infodictionaryList"];
            Assert.Equal(new[] { "轿车", "货车" }, kinds.Select(d => (string)d["detail"]));
        }
    }
}
