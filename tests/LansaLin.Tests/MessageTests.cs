/*
 * Logs in as the admin, then runs MessageService list, delete and read-flag calls for user 1 and
 * the mobile phone note sender. Results are checked against the message records in the server
 * Store.
 */
using System.Linq;
using LansaLin.Entities.Entities;
using LansaLin.Global;
using LansaLin.Service.ServerContext;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Messages (list, delete, read) and the SMS note against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class MessageTests
    {
        private readonly PlatformFixture _platform;

        public MessageTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        /// <summary>
        /// Finds one stored message by messageId; it returns null once that message is deleted.
        /// </summary>
        private JObject Stored(string messageId)
        {
            return _platform.Server.Store.Find("messages", "list", "messageId", messageId);
        }

        [Fact]
        public void ListFiltersAndPages()
        {
            _platform.Login();
            // With page 1 of size 1, the two matches span two pages, and the first page holds only
            // m2.
            var page = MessageService.GetMessageList("1", new MessageQueryParm { Topic = "系统", MessageType = "1" }, 1, 1);
            Assert.Equal(2, page.total);
            Assert.Equal(2, page.pages);
            Assert.Equal("m2", page.list.Single().messageId);
            // ReadFlag 0 selects unread messages, and only one message on this topic is unread.
            var unread = MessageService.GetMessageList("1", new MessageQueryParm { Topic = "系统", ReadFlag = "0" }, 1, 10);
            Assert.Equal(new[] { "视频存储维护" }, unread.list.Select(m => m.Content));
        }

        [Fact]
        public void DeleteRemovesOnlyOwnMessage()
        {
            _platform.Login();
            // Deleting m6 for user 1 returns false and leaves the record, while m3 is removed; the
            // asserts below check both records in the Store.
            Assert.False(MessageService.DeleteMessage("1", "m6"));
            Assert.True(MessageService.DeleteMessage("1", "m3"));
            Assert.Null(Stored("m3"));
            Assert.NotNull(Stored("m6"));
        }

        [Fact]
        public void PasswordReminderTypeIsNoAnnouncement()
        {
            _platform.Login();
            // Records store the message type as the enum's number in text form, so the filter
            // value is built the same way.
            var reminder = ((int)MessageType.修改密码提醒).ToString();
            // Filtering on type 1 must not return the reminder, which appears only when its own
            // type is asked for.
            Assert.DoesNotContain(MessageService.GetMessageList("1", new MessageQueryParm { MessageType = "1" }, 1, 10).list, m => m.MessageType == reminder);
            Assert.Equal("请修改密码", MessageService.GetMessageList("1", new MessageQueryParm { MessageType = reminder }, 1, 10).list.Single().Content);
        }

        [Fact]
        public void SetReadMarksMessage()
        {
            _platform.Login();
            Assert.True(MessageService.SetReadMessage("1", "m4"));
            Assert.Equal("1", (string)Stored("m4")["readFlag"]);
        }

        [Fact]
        public void SendMobilePhoneNoteSendsToEachNumber()
        {
            _platform.Login();
            // Expects 000, and the server records one sent entry per number in the given order.
            Assert.Equal("000", MobilePhoneNoteService.SendMobilePhoneNote(1, "布控告警", new[] { "13900000001", "13900000002" }));
            var sent = (JArray)_platform.Server.Store.Area("sms")["sent"];
            Assert.Equal(new[] { "13900000001", "13900000002" }, sent.Where(s => (string)s["message"] == "布控告警").Select(s => (string)s["number"]));
        }
    }
}
