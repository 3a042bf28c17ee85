/*
 * Uses the generic table endpoint for a full round trip on the plan table: add, update, read by id
 * and in the list, then delete. Rows are passed as string dictionaries, and the Id the add returns
 * keys the later calls. Failed replies surface as plain Exception.
 */
using System;
using System.Collections.Generic;
using LansaLin.Models.Entities;
using LansaLin.Service.ServerContext;
using Xunit;
using static LansaLin.Service.ServerContext.CommonActionServerContext;

namespace LansaLin.Tests
{
    /// <summary>
    /// The generic table endpoint through CommonActionServerContext and CommonServerContext.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class CommonActionTests
    {
        public CommonActionTests(PlatformFixture platform)
        {
            platform.Login();
        }

        [Fact]
        public void TableRowsAreAddedChangedReadAndDeleted()
        {
            // The add returns the new row, whose Id is the only link to it for the calls that
            // follow.
            var added = CommonAction(Tables.Planmanage, Actions.Add, "1", new Dictionary<string, string> { ["Planname"] = "通用", ["Deviceid"] = "w2" });
            var id = (string)added["Id"];
            // The update names the row by Id and changes only the plan name.
            CommonAction(Tables.Planmanage, Actions.Update, "1", new Dictionary<string, string> { ["Id"] = id, ["Planname"] = "通用二" });
            Assert.Equal("通用二", CommonServerContext.GetModelById<XHPlanManage>("1", id, "6").Planname);
            Assert.Contains(CommonServerContext.GetModelList<XHPlanManage>("1", "6"), p => p.Id == id);
            // The delete takes its ids under the "ids" key instead of "Id".
            CommonAction(Tables.Planmanage, Actions.Deletebyids, "1", new Dictionary<string, string> { ["ids"] = id });
            Assert.DoesNotContain(CommonServerContext.GetModelList<XHPlanManage>("1", "6"), p => p.Id == id);
        }

        [Fact]
        public void FailedRepliesThrow()
        {
            // A call on Tables.None, an unknown id or user "9" each fails with an exception rather
            // than an empty result.
            Assert.Throws<Exception>(() => CommonAction(Tables.None, Actions.Getbyid, "1", new Dictionary<string, string>()));
            Assert.Throws<Exception>(() => CommonServerContext.GetModelById<XHPlanManage>("1", "none", "6"));
            Assert.Throws<Exception>(() => CommonServerContext.GetModelList<XHPlanManage>("9", "6"));
        }
    }
}
