/*
 * Unit tests of shared helpers that need no server, so the class joins no collection: dictionary
 * look-ups by kind and code, the preset-name check, the deep clone and clear of a cruise plan, AES
 * round trips, and the copy of a Channelinfo into a ChannelinfoExtend.
 */
using System;
using System.Linq;
using LansaLin.Commons;
using LansaLin.Entities;
using LansaLin.Entities.Entities;
using LansaLin.Tools;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// The rules of the shared classes that 001 rests on: dictionary look-ups, the name check, the
    /// clone and clear of a cruise plan, AES and the copy of a parent object into a derived one.
    /// </summary>
    public class CommonTests
    {
        private static readonly INFODICTIONARY[] Dictionaries =
        {
            new INFODICTIONARY { kind = "VehicleColor", code = "A", detail = "白" },
            new INFODICTIONARY { kind = "VehicleColor", code = "J", detail = "黑" },
            new INFODICTIONARY { kind = "LicensePlateColor", code = "A", detail = "蓝" }
        };

        [Fact]
        public void DictionaryLookups()
        {
            // Only entries of the given kind are returned, in source order, and ToString gives
            // their detail.
            Assert.Equal(new[] { "白", "黑" }, INFODICTIONARY.FindDictionariesByKind(Dictionaries, "VehicleColor").Select(d => d.ToString()));
            // A null source gives an empty result, not an exception.
            Assert.Empty(INFODICTIONARY.FindDictionariesByKind(null, "VehicleColor"));
            Assert.Equal("蓝", INFODICTIONARY.FindDictionaryOrDefault(Dictionaries, "LicensePlateColor", "A").detail);
            // Kind and code must both match; code J exists only under VehicleColor.
            Assert.Null(INFODICTIONARY.FindDictionaryOrDefault(Dictionaries, "LicensePlateColor", "J"));
            Assert.Equal("J", INFODICTIONARY.ToCode(Dictionaries[1]));
            // A null entry gives a null code.
            Assert.Null(INFODICTIONARY.ToCode(null));
        }

        [Theory]
        [InlineData("预置位1", true)]
        [InlineData("Gate2", true)]
        [InlineData("", false)]
        [InlineData(null, false)]
        [InlineData("门 口", false)]
        [InlineData("a-b", false)]
        [InlineData("12345678901234567890123456789", true)]
        [InlineData("123456789012345678901234567890", false)]
        public void PresetNameCheck(string name, bool valid)
        {
            // Only letters, digits and Chinese characters pass. Empty, null, a space or a hyphen
            // fail, and 29 characters pass while 30 fail.
            Assert.Equal(valid, AppUtil.VerifyIsLetterDigitAndChineseParam(name));
        }

        [Fact]
        public void CruisePlanCloneIsDeepAndClearTakesThePlanInForce()
        {
            var plan = new CruisePlanInfoModel("cam1") { PlanType = 0, IsEnabled = true, PlanDayNum = 7 };
            // The constructor always builds seven week-plan days.
            Assert.Equal(7, plan.WeekPlan.Count);
            plan.WeekPlan[2].PlanInfosForDisplay.Add(new TimeCruisePlanInfo { StartTime = TimeSpan.FromHours(6), EndTime = TimeSpan.FromHours(12), CruiseIndex = 1 });
            plan.DayPlan[0].PlanInfosForDisplay.Add(new TimeCruisePlanInfo { CruiseIndex = 2 });

            // The clone copies the camera id and flags, and copies the day lists and entries
            // themselves. Changing the copy's entry or list below leaves the original with
            // CruiseIndex 1 and one entry.
            var copy = plan.Clone();
            Assert.Equal("cam1", copy.CameraId);
            Assert.True(copy.IsEnabled);
            copy.WeekPlan[2].PlanInfosForDisplay[0].CruiseIndex = 3;
            copy.WeekPlan[2].PlanInfosForDisplay.Add(new TimeCruisePlanInfo());
            Assert.Equal(1, plan.WeekPlan[2].PlanInfosForDisplay[0].CruiseIndex);
            Assert.Single(plan.WeekPlan[2].PlanInfosForDisplay);

            // With PlanType 0, only the week plan is cleared; the day plan keeps its entry.
            copy.ClearCurrentPlan();
            Assert.All(copy.WeekPlan, d => Assert.Empty(d.PlanInfosForDisplay));
            Assert.Single(copy.DayPlan[0].PlanInfosForDisplay);
            Assert.Single(plan.WeekPlan[2].PlanInfosForDisplay);

            copy.PlanType = 1;
            // With PlanType 1, the same call clears the day plan instead, and the original plan
            // stays untouched.
            copy.ClearCurrentPlan();
            Assert.Empty(copy.DayPlan[0].PlanInfosForDisplay);
            Assert.Single(plan.DayPlan[0].PlanInfosForDisplay);
        }

        [Fact]
        public void AesRoundTrip()
        {
            // The key is 32 characters long.
            const string key = "12345678901234567890123456789012";
            string cipher = AESHelper.AESEncrypt("管理员admin", key);
            Assert.NotEqual("管理员admin", cipher);
            Assert.Equal("管理员admin", AESHelper.AESDecrypt(cipher, key));
            // Empty text survives a round trip, and decrypting empty cipher text gives empty text.
            Assert.Equal("", AESHelper.AESDecrypt(AESHelper.AESEncrypt("", key), key));
            Assert.Equal("", AESHelper.AESDecrypt("", key));
        }

        [Fact]
        public void ParentsToObjectCopiesTheParent()
        {
            var camera = new Channelinfo { Id = "c1", Name = "东门", Px = 113.2, CameraType = CameraType.Ball };
            // The copy carries string, double and enum values from the parent into the derived
            // type.
            var extend = JsonHelper.ParentsToObject<ChannelinfoExtend>(camera);
            Assert.Equal("c1", extend.Id);
            Assert.Equal("东门", extend.Name);
            Assert.Equal(113.2, extend.Px);
            Assert.Equal(CameraType.Ball, extend.CameraType);
            // A null parent gives null, not an empty object.
            Assert.Null(JsonHelper.ParentsToObject<ChannelinfoExtend>(null));
        }
    }
}
