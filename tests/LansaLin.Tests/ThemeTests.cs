/*
 * Runs the custom-group calls of ChannelServerContext against the fixture server, passing
 * hand-built JSON strings as requests. Tree reads a user's group tree, or one group's cameras when
 * an id is given, and Code captures the RetCode of a call that throws. The main test chains add,
 * edit, reorder, share, copy and delete on one group, so each step depends on the one before it.
 */
using System.Linq;
using LansaLin.Models.Entities;
using LansaLin.Service;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Themes (custom groups) of ChannelServerContext against the stand-in: the tree, add, edit, copy, share,
    /// reorder and delete.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class ThemeTests
    {
        private readonly PlatformFixture _platform;

        public ThemeTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        private static TwoGrouoInfo Tree(string userId, string id = null)
        {
            // A null id concatenates as an empty string, so the JSON always has an id key. The
            // flag is true only when an id was given.
            return ChannelServerContext.AsyncGetAllCustomerGroupMsg("{\"userid\":\"" + userId + "\",\"id\":\"" + id + "\"}", id != null);
        }

        private static string Code(System.Action call)
        {
            // Failures surface as PririBexServiceException, and only its RetCode is compared.
            return Assert.Throws<PririBexServiceException>(call).RetCode;
        }

        [Fact]
        public void TreeAddEditOrderShareCopyDelete()
        {
            _platform.Login();
            var shared = Tree("2");
            Assert.Equal(new[] { "th-1", "th-11" }, shared.GroupInfos.Select(g => g.Id));
            // The seeded groups carry MyCustFlag 1 for user 2. The group the user adds below is
            // then found by flag 0.
            Assert.All(shared.GroupInfos, g => Assert.Equal(1, g.MyCustFlag));
            Assert.Equal(new[] { "cam-001", "cam-002", "cam-003" }, shared.CameraInfos.Select(c => c.Id));

            Assert.True(ChannelServerContext.AsyncAddCustomerGroup("{\"userid\":\"2\",\"name\":\"我的主题\",\"cameraIds\":[\"cam-002\"]}"));
            // The add call returns only true, so the new group's id is found as the user's one
            // group with flag 0.
            var id = Tree("2").GroupInfos.Single(g => g.MyCustFlag == 0).Id;
            Assert.True(ChannelServerContext.AsyncEditCustomerGroup("{\"id\":\"" + id + "\",\"name\":\"主题A\",\"cameraIds\":[\"cam-005\",\"cam-003\"]}"));
            // Camera order follows the order of cameraIds in the edit, cam-005 before cam-003.
            Assert.Equal(new[] { "cam-005", "cam-003" }, Tree("2", id).CameraInfos.Select(c => c.Id));
            // Giving cam-005 sequence 3 inside the group moves it after cam-003.
            Assert.True(ChannelServerContext.AsyncUpdateCustomerGroupOrder("{\"list\":[{\"id\":\"cam-005\",\"pid\":\"" + id + "\",\"ssequence\":3}]}"));
            Assert.Equal(new[] { "cam-003", "cam-005" }, Tree("2", id).CameraInfos.Select(c => c.Id));

            Assert.True(ChannelServerContext.AsyncShareCustomerGroup("{\"id\":\"" + id + "\",\"users\":[{\"userId\":\"3\",\"access\":\"1\"}]}"));
            Assert.True(ChannelServerContext.AsyncCopyCustomerGroup("{\"userid\":\"3\",\"id\":\"" + id + "\"}"));
            var third = Tree("3").GroupInfos.Where(g => g.Groupname == "主题A");
            // After the share and the copy, user 3 holds two groups of that name: the copy with
            // flag 0 and the shared one with flag 1.
            Assert.Equal(new[] { 0, 1 }, third.Select(g => g.MyCustFlag).OrderBy(f => f));

            Assert.True(ChannelServerContext.AsyncDeleteCustomerGroup("{\"id\":\"" + id + "\"}"));
            Assert.DoesNotContain(Tree("2").GroupInfos, g => g.Id == id);
        }

        [Fact]
        public void FailuresThrowOrGiveFalse()
        {
            _platform.Login();
            // A blank name gives 001. An unknown group id such as th-9, or sharing with unknown
            // user 99, gives 002.
            Assert.Equal("001", Code(() => ChannelServerContext.AsyncAddCustomerGroup("{\"name\":\" \"}")));
            Assert.Equal("002", Code(() => ChannelServerContext.AsyncEditCustomerGroup("{\"id\":\"th-9\"}")));
            Assert.Equal("002", Code(() => ChannelServerContext.AsyncCopyCustomerGroup("{\"id\":\"th-9\"}")));
            Assert.Equal("002", Code(() => ChannelServerContext.AsyncDeleteCustomerGroup("{\"id\":\"th-9\"}")));
            Assert.Equal("002", Code(() => ChannelServerContext.AsyncShareCustomerGroup("{\"id\":\"th-1\",\"users\":[{\"userId\":\"99\"}]}")));
            // Reordering reports failure by returning false rather than by throwing.
            Assert.False(ChannelServerContext.AsyncUpdateCustomerGroupOrder("{\"list\":[{\"id\":\"th-9\",\"ssequence\":1}]}"));
            // An unknown user gets a null tree, not an exception.
            Assert.Null(Tree("99"));
        }
    }
}
