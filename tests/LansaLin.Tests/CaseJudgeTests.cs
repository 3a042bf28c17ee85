/*
 * Exercises CaseJudgeServiceContext on the fixture server: adding a case and reading its record,
 * filtering the case and help lists, starting and ending a judgement, the repetition check and
 * dictionary look-ups. Each test logs in first. A reply whose retCode is not "000" surfaces as
 * PririBexServiceException, and the Code helper catches it to compare the code. The tests change
 * the server's shared case data, as when one test starts and then ends a judgement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Models.Entities;
using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerContext;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Case judging against the stand-in: records, case lists, judging, repetition and the dictionary.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class CaseJudgeTests
    {
        private readonly PlatformFixture _platform;

        public CaseJudgeTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        private static string Code(Action call)
        {
            // Returns the retCode of the exception the call must throw; the assert fails if
            // nothing is thrown or an exception of another type is.
            return Assert.Throws<PririBexServiceException>(call).RetCode;
        }

        [Fact]
        public void AddCaseThenReadRecordByEitherUri()
        {
            _platform.Login();
            var media = new InfoMedia { aList = new List<InfoArticle> { new InfoArticle { wpmc = "手机" } } };
            CaseJudgeServiceContext.AddCase(new InfoRecord { ajbh = "A2026030001", userid = "1", mediaList = new List<InfoMedia> { media } });
            // The article is sent under aList but read back under articleList, one item at each
            // level.
            var record = CaseJudgeServiceContext.GetInfoRecord("A2026030001", "1", "01");
            Assert.Equal("手机", record.mediaList.Single().articleList.Single().wpmc);
            // Without a type argument, the same record comes back with type "01".
            Assert.Equal("01", CaseJudgeServiceContext.GetInfoRecord("A2026030001", "1").ajlx);
            Assert.Equal("未知男子", CaseJudgeServiceContext.GetInfoRecord("J2026030004", "2", "03").mediaList[0].memberList[0].ryxm);
            // Asking for the same case number with another type, "03", gives "002".
            Assert.Equal("002", Code(() => CaseJudgeServiceContext.GetInfoRecord("A2026030001", "1", "03")));
        }

        [Fact]
        public void CaseListAndHelpListFilter()
        {
            _platform.Login();
            // The padded keyword still matches two cases for user "1", listed in descending
            // case-number order.
            var page = CaseJudgeServiceContext.GetCaseInfoList("1", "01", DateTime.MinValue, DateTime.MinValue, " 盗窃 ", "1", 10, 1);
            Assert.Equal(new[] { "A2026030005", "A2026030001" }, page.List.Select(c => c.ajbh));
            // User "111" sees only one of the matching cases.
            Assert.Equal(1, CaseJudgeServiceContext.GetCaseInfoList("111", "01", DateTime.MinValue, DateTime.MinValue, "盗窃", "1", 10, 1).Total);
            var day = new DateTime(2026, 3, 2);
            // With a null user and the same day as both bounds, the help list holds two cases.
            var help = CaseJudgeServiceContext.GetCaseHelpInfoList(null, "", day, day, null, "1", 10, 1);
            Assert.Equal(new[] { "A2026030003", "A2026030002" }, help.List.Select(c => c.ajbh));
        }

        [Fact]
        public void StartLastJudgedAndEnd()
        {
            _platform.Login();
            // The first start returns code "0" and records the case as this user's last judged
            // case.
            Assert.Equal("0", CaseJudgeServiceContext.StartCaseJudge("A2026030002", "1").code);
            Assert.Equal("A2026030002", CaseJudgeServiceContext.GetLastJudgedCase("1"));
            // A second user starting the same case gets code "1".
            Assert.Equal("1", CaseJudgeServiceContext.StartCaseJudge("A2026030002", "2").code);
            CaseJudgeServiceContext.EndCase("A2026030002", "1", "admin");
            // Ending the case clears the last judged case, so null comes back.
            Assert.Null(CaseJudgeServiceContext.GetLastJudgedCase("1"));
        }

        [Fact]
        public void RepetitionCaseGivesOtherUsersRecord()
        {
            _platform.Login();
            var map = CaseJudgeServiceContext.GetRepetitionCase("1", "J2026030004");
            Assert.Equal("张三", map.uploadusernickname);
            Assert.Equal("一大队", map.uploadorgname);
            // For user "2" the call returns null instead of another user's upload.
            Assert.Null(CaseJudgeServiceContext.GetRepetitionCase("2", "J2026030004"));
        }

        [Fact]
        public void TypesByCodeAndDictionaryList()
        {
            _platform.Login();
            // Codes are matched as given: "1" gives three kinds, "7" none, and "A7" and "07" one
            // each.
            Assert.Equal(new[] { "性别", "车辆类型", "物品类别" }, CaseJudgeServiceContext.GetTypesByCode("1"));
            Assert.Null(CaseJudgeServiceContext.GetTypesByCode("7"));
            Assert.Equal(new[] { "物品类别" }, CaseJudgeServiceContext.GetTypesByCode("A7"));
            Assert.Equal(new[] { "案件类别" }, CaseJudgeServiceContext.GetTypesByCode("07"));
            var list = CaseJudgeServiceContext.GetInfoDictionaryList(new GetInfoDictionaryRequest { userid = "1", kind = "性别" });
            Assert.Equal(new[] { "男", "女" }, list.infodictionaryList.Select(d => d.detail));
        }

        [Fact]
        public void ReplyOtherThan000Throws()
        {
            _platform.Login();
            Assert.Equal("002", Code(() => CaseJudgeServiceContext.AddCase(new InfoRecord { ajbh = "X1", userid = "1" })));
            // Page 0 is refused with "001".
            Assert.Equal("001", Code(() => CaseJudgeServiceContext.GetCaseInfoList("1", "", DateTime.MinValue, DateTime.MinValue, "", "1", 10, 0)));
            Assert.Equal("002", Code(() => CaseJudgeServiceContext.GetCaseHelpInfoList("1", "", DateTime.MinValue, DateTime.MaxValue, "", "999", 10, 1)));
            Assert.Equal("002", Code(() => CaseJudgeServiceContext.StartCaseJudge("X1", "1")));
            Assert.Equal("002", Code(() => CaseJudgeServiceContext.GetLastJudgedCase("999")));
            // Ending this case for user "1" is refused with "004".
            Assert.Equal("004", Code(() => CaseJudgeServiceContext.EndCase("A2026030003", "1", "admin")));
            Assert.Equal("002", Code(() => CaseJudgeServiceContext.GetRepetitionCase("999", "A2026030001")));
        }
    }
}
