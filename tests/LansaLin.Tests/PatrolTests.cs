/*
 * Logs in during construction, so each test runs with a session, then takes a patrol group through
 * its life: add it, find it by name, attach cameras singly and as a list, remove one, rename it,
 * delete it. Ids and numbers the server assigns are read back, not guessed. The second test checks
 * that each PatrolServerContext call turns a failed server reply into an Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Entities;
using LansaLin.Service;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Patrol groups and their cameras through PatrolServerContext against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class PatrolTests
    {
        private readonly PlatformFixture _platform;

        public PatrolTests(PlatformFixture platform)
        {
            _platform = platform;
            // xUnit builds a new instance for each test, so this login runs before every test.
            _platform.Login();
        }

        [Fact]
        public void GroupsAndTheirCamerasAreKept()
        {
            PatrolServerContext.AddPatrolGroup(new Patrolgroup { Patrolname = "巡检A", UserId = "1", Patroltimes = 2, Patroltimeinterval = 15 });
            // The group is found by user and name because the server assigns its Id; Single fails
            // if the Store already holds another group with that name.
            var group = PatrolServerContext.GetPatrolGroupList(new Patrolgroup { UserId = "1", Patrolname = "巡检A" }).Single();
            Assert.Equal("1", group.UserId);
            PatrolServerContext.AddChannelToPatrolGroup(new Channeltopatrolgroup { Patrolgroupid = group.Id, Channelid = "cam-001" });
            PatrolServerContext.AddChannelListsToPatrolGroup(new List<Channeltopatrolgroup>
            {
                new Channeltopatrolgroup { Patrolgroupid = group.Id, Channelid = "cam-002" },
                new Channeltopatrolgroup { Patrolgroupid = group.Id, Channelid = "cam-003" }
            }, "1");
            // The cameras come back in the order they were added, across the single and list adds.
            var cameras = PatrolServerContext.GetChanneltoPatrolGroupList(group);
            Assert.Equal(new[] { "cam-001", "cam-002", "cam-003" }, cameras.Select(c => c.Channelid));
            // Deletes through the record read back, which carries its server-assigned Id.
            PatrolServerContext.DeleteChannelToPatrolGroup(cameras[0]);
            Assert.Equal(2, PatrolServerContext.GetChanneltoPatrolGroupList(group).Count);

            // The group as read back goes out again with its user, which the server checks.
            group.Patrolname = "巡检B";
            PatrolServerContext.UpdatePatrolGroup(group);
            var renamed = PatrolServerContext.GetPatrolGroupList(new Patrolgroup { UserId = "1", Id = group.Id }).Single();
            // The rename keeps Patrolno, and the next line checks that the server gave it a
            // non-zero value.
            Assert.Equal(("巡检B", group.Patrolno), (renamed.Patrolname, renamed.Patrolno));
            Assert.NotEqual(0, group.Patrolno);

            PatrolServerContext.DeletePatrolGroup(group);
            Assert.Empty(PatrolServerContext.GetPatrolGroupList(new Patrolgroup { UserId = "1", Id = group.Id }));
            // Deleting the group also removes its camera links from the Store.
            Assert.DoesNotContain(_platform.Server.Store.Data["patrol"]["cameras"], c => (string)c["PatrolGroupId"] == group.Id);
        }

        [Fact]
        public void FailedRepliesThrow()
        {
            var unknownUser = new Patrolgroup { Patrolname = "x", UserId = "9" };
            var othersGroup = new Patrolgroup { Id = "g2", Patrolname = "路口", UserId = "1" };
            var noGroup = new Channeltopatrolgroup { Id = "none", Patrolgroupid = "none" };
            // For user 9 the exception message carries the server's text.
            Assert.Contains("用户不存在", Assert.Throws<Exception>(() => PatrolServerContext.GetPatrolGroupList(unknownUser)).Message);
            Assert.Throws<Exception>(() => PatrolServerContext.GetChanneltoPatrolGroupList(unknownUser));
            Assert.Throws<Exception>(() => PatrolServerContext.AddPatrolGroup(unknownUser));
            // The group g2 sent with user 1 is refused for update and delete alike.
            Assert.Throws<Exception>(() => PatrolServerContext.UpdatePatrolGroup(othersGroup));
            Assert.Throws<Exception>(() => PatrolServerContext.DeletePatrolGroup(othersGroup));
            Assert.Throws<Exception>(() => PatrolServerContext.AddChannelToPatrolGroup(noGroup));
            Assert.Throws<Exception>(() => PatrolServerContext.AddChannelListsToPatrolGroup(new List<Channeltopatrolgroup> { noGroup }, "1"));
            Assert.Throws<Exception>(() => PatrolServerContext.DeleteChannelToPatrolGroup(noGroup));
        }
    }
}
