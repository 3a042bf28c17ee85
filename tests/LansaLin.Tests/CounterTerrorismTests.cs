/*
 * Exercises the Server_37 calls of ChannelServerContext against the fixture's local server. One
 * test reads the group list, saves a category under ct-1, lists its children and cameras, and then
 * deletes the new category twice. The other saves a rent record, reads it by id, deletes it and
 * reads it again. Every reply is a JSON string, and the tests read either its retCode or its data
 * member through two small helpers.
 */
using System.Linq;
using LansaLin.Entities.Entities;
using LansaLin.Service;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Tenancy records and categories on the counter-terrorism server (Server_37) through ChannelServerContext.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class CounterTerrorismTests
    {
        public CounterTerrorismTests(PlatformFixture platform)
        {
            // Writes to the shared ClientConfig singleton, so the Server_37 address stays on the
            // local port for every later test in the collection.
            ClientConfig.Instance.Server_37_Ip = "127.0.0.1";
            ClientConfig.Instance.Server_37_Port = platform.Port.ToString();
        }

        /// <summary>
        /// Reads retCode from a reply. These tests expect "000" for success and "002" for a second
        /// delete, for a lookup of a deleted record and for a save under parent ct-9.
        /// </summary>
        private static string Code(string reply)
        {
            return (string)JObject.Parse(reply)["retCode"];
        }

        private static JToken Data(string reply)
        {
            return JObject.Parse(reply)["data"];
        }

        [Fact]
        public void CategoriesSavedListedAndDeleted()
        {
            Assert.Equal(new[] { "重点场所", "出租房屋" }, Data(ChannelServerContext.GetGroupData()).Select(c => (string)c["Name"]));
            // The save reply's data carries the new category's ID, which is needed for the delete
            // calls below.
            var id = (string)Data(ChannelServerContext.GetSaveCategory("{\"Pid\":\"ct-1\",\"Name\":\"商场\",\"Type\":\"1\"}"))["ID"];
            // The new category must come back after the two existing children of ct-1, so order
            // matters here.
            Assert.Equal(new[] { "车站监控组", "押运车辆", "商场" }, Data(ChannelServerContext.GetCustGroupInfo("{pid:\"ct-1\"}")).Select(c => (string)c["Name"]));
            Assert.Equal(new[] { "cam-001", "cam-006" }, Data(ChannelServerContext.GetCustGroupCameraInfo("{id:\"ct-11\"}")).Select(c => (string)c["id"]));
            Assert.Equal("000", Code(ChannelServerContext.GetDeleteGroupInfo("{\"id\":\"" + id + "\"}")));
            // Deleting the same id a second time must fail with "002", not succeed silently.
            Assert.Equal("002", Code(ChannelServerContext.GetDeleteGroupInfo("{\"id\":\"" + id + "\"}")));
            Assert.Equal("002", Code(ChannelServerContext.GetSaveCategory("{\"Pid\":\"ct-9\",\"Name\":\"x\"}")));
        }

        [Fact]
        public void RentSavedReadAndDeleted()
        {
            // SaveRentInfo returns the new record's id directly as data, not inside an object.
            var id = (string)Data(ChannelServerContext.SaveRentInfo("{\"categoryId\":\"ct-2\",\"renterName\":\"钱七\",\"address\":\"东街5号\"}"));
            Assert.Equal("钱七", (string)Data(ChannelServerContext.GetRentInfoById("{\"id\":\"" + id + "\"}"))["renterName"]);
            Assert.Equal("000", Code(ChannelServerContext.DeleteRentInfo("{\"id\":\"" + id + "\"}")));
            // Once the record is deleted, reading it by the same id gives "002".
            Assert.Equal("002", Code(ChannelServerContext.GetRentInfoById("{\"id\":\"" + id + "\"}")));
        }
    }
}
