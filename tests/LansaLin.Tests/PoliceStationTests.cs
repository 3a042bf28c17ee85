/*
 * Logs in and queries ChannelResultService for user 2: stations, the persons in a station, the
 * persons on one day, and the cameras one person passed that day. A station with no data gives
 * null rather than an empty list.
 */
using System;
using System.Linq;
using LansaLin.Service.ServerContext;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Police stations, the persons brought in and the cameras they passed, against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class PoliceStationTests
    {
        private readonly PlatformFixture _platform;

        public PoliceStationTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        [Fact]
        public void StationsPersonsAndTraces()
        {
            _platform.Login();
            var service = new ChannelResultService();
            Assert.Equal(new[] { "S01" }, service.GetPoliceStation("2").Select(s => s.Id));
            // Without a day both persons come back; with the day given, only one does.
            Assert.Equal(2, service.GetPersonnelInfo("2", "S01").Count);
            var day = new DateTime(2026, 3, 2);
            Assert.Equal(new[] { "王五" }, service.GetPersonnelInfo("2", "S01", day).Select(p => p.Name));
            Assert.Equal(new[] { "C101", "C102" }, service.GetChannelResult("2", "S01", day, "P01").Select(c => c.ChannelId));
            Assert.Null(service.GetPersonnelInfo("2", "S02"));
        }
    }
}
