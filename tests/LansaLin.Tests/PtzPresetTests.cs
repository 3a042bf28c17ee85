/*
 * Logs in from the constructor, then sets, lists, guards and deletes one preset on cam-003 through
 * PtzPresetServerContext. Its calls take a JSON string and return a bool, and the list call also
 * fills an out list. The second test sends requests that lack fields or name unknown ids and
 * expects false rather than an exception.
 */
using System.Collections.Generic;
using System.Linq;
using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerContext;
using LansaLin.Tools;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// PTZ presets and the guard position through PtzPresetServerContext.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class PtzPresetTests
    {
        public PtzPresetTests(PlatformFixture platform)
        {
            platform.Login();
        }

        /// <summary>
        /// Wraps the list call and asserts that it succeeded, so a failed listing fails the test at
        /// this point.
        /// </summary>
        private static List<Preset3A> Presets()
        {
            List<Preset3A> presets;
            Assert.True(PtzPresetServerContext.GetPtzPreset(JsonHelper.SerializeObject(new { CameraID = "cam-003", UserID = "1" }), out presets));
            return presets;
        }

        [Fact]
        public void PresetsAreSetListedGuardedAndDeleted()
        {
            // The add names TableId 12, while the other test shows that TableId 99 gives false.
            Assert.True(PtzPresetServerContext.SetPtzPreset(JsonHelper.SerializeObject(new { TableId = "12", Action = "add", UserId = "1", CameraID = "cam-003", PresetNo = "5", PresetName = "入口" })));
            var preset = Presets().Single();
            Assert.Equal("入口", preset.PresetName);
            // The anonymous member preset.ID is serialized under the name ID, which is the key the
            // guard call reads.
            Assert.True(PtzPresetServerContext.SetGuardPosition(JsonHelper.SerializeObject(new { CameraID = "cam-003", UserID = "1", preset.ID, Flag = 1 })));
            // After Flag 1, the listed preset has Is_Guard_Position set to 1.
            Assert.Equal(1, Presets().Single().Is_Guard_Position);
            Assert.True(PtzPresetServerContext.DeletePtzPreset(JsonHelper.SerializeObject(new { CameraID = "cam-003", UserID = "1", PresetNo = "5" })));
            // Deleting by preset number leaves the camera with no presets, as it had before the
            // add, since Single found only one.
            Assert.Empty(Presets());
        }

        [Fact]
        public void FailedRepliesGiveFalse()
        {
            List<Preset3A> presets;
            Assert.False(PtzPresetServerContext.SetPtzPreset(JsonHelper.SerializeObject(new { TableId = "99", Action = "add", UserId = "1" })));
            Assert.False(PtzPresetServerContext.SetGuardPosition(JsonHelper.SerializeObject(new { CameraID = "cam-001", UserID = "1", ID = "none", Flag = 1 })));
            // Without CameraID the list call returns false.
            Assert.False(PtzPresetServerContext.GetPtzPreset(JsonHelper.SerializeObject(new { UserID = "1" }), out presets));
            Assert.False(PtzPresetServerContext.DeletePtzPreset(JsonHelper.SerializeObject(new { CameraID = "cam-001", UserID = "1", PresetNo = "99" })));
        }
    }
}
