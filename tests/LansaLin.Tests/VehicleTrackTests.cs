/*
 * Tests vehicle recognition. Recognise stores a picture under a fresh id through SetCarImage, then
 * asks GetCarInfoByImage for that id. The first test plants the same picture, base64-encoded, as
 * the photo of the vehicle record with plate 粤B12345, so that record is expected back, while a
 * picture that was not planted yields null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using LansaLin.Entities.VehicleTrackModels;
using LansaLin.Service.ServerContext;
using LansaLin.Service.ServerJsonModel.CarTrack;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Vehicle recognition from a picture and the vehicle dictionaries it is read with.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class VehicleTrackTests
    {
        private readonly PlatformFixture _platform;

        public VehicleTrackTests(PlatformFixture platform)
        {
            _platform = platform;
            // Each test first logs in and requires that user to have no config, so construction
            // fails if one exists.
            Assert.Null(ConfigServerContext.GetConfig(platform.Login().Id));
        }

        private CarInfoModel Recognise(string picture)
        {
            // An N-format Guid keeps each upload id distinct.
            var image = new VehicleImge { Id = Guid.NewGuid().ToString("N"), Picture = File.ReadAllBytes(picture) };
            VehicleTrackService.SetCarImage(image);
            return VehicleTrackService.GetCarInfoByImage(new CjCarIdentifyModel { Uuid = image.Id });
        }

        [Fact]
        public void UploadedPictureIsRecognisedAndItsCodesFoundInTheDictionaries()
        {
            var picture = TestImages.Png(Color.Red);
            _platform.Server.Store.Find("vehicleTrack", "vehicles", "CPHM", "粤B12345")["photo"] = TestImages.Base64(picture);
            var car = Recognise(picture);
            Assert.Equal("粤B12345", car.CPHM);
            var dictionaries = VehicleTrackService.GetDictionaries("");
            // Recognised codes are looked up by kind and code, and Single fails if a code is
            // missing or duplicated within that kind.
            Assert.Equal("蓝色", dictionaries.Single(d => d.kind == VehicleInfoDictionaryKinds.LicensePlateColor && d.code == car.CPYS).detail);
            Assert.Equal("已系", dictionaries.Single(d => d.kind == VehicleInfoDictionaryKinds.SeatBelt && d.code == car.SAFEBELT).detail);
            Assert.Null(Recognise(TestImages.Png(Color.Blue, 8)));
        }

        [Fact]
        public void RecognitionWithoutAnUploadThrows()
        {
            Assert.Equal("图片不存在", Assert.Throws<Exception>(() => VehicleTrackService.GetCarInfoByImage(new CjCarIdentifyModel { Uuid = "none" })).Message);
        }

        [Fact]
        public void TrafficPoliceDictionariesOfTheAskedKindsOnly()
        {
            // Both kinds go in one comma-joined string, and exactly these two codes must come
            // back, in order.
            var kinds = VehicleInfoDictionaryKinds.TpLicensePlateColor + "," + VehicleInfoDictionaryKinds.TpVehicleType;
            var list = VehicleTrackService.GetTrafficPoliceDictionaries("1", kinds);
            Assert.Equal(new[] { "02", "K33" }, list.Select(d => d.code));
        }
    }
}
