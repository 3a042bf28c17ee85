/*
 * Tests DynamicFaceServiceContext calls that go through the 3A relay to the fixture's IFaaS data
 * in its "ifaas" store area. Some tests write a generated PNG into a store record first, such as
 * an ID-card photo or a face photo, so that a later call returns or matches that image. The steps
 * are: token, zone tree (root, districts, areas, cameras), ID-card image, remote and local upload,
 * searches filtered by zone with a statistic, and zone query. Unknown ids and bad input give "" or
 * null instead of throwing.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using LansaLin.Service.ServerContext;
using LansaLin.Service.ServerJsonModel.Intellif;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Dynamic face (IFaaS) through the 3A relay: token, zones, ID-card photo, upload, search, query, statistics.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class DynamicFaceTests
    {
        private readonly PlatformFixture _platform;

        public DynamicFaceTests(PlatformFixture platform)
        {
            _platform = platform;
            // Logs in and checks that no user config exists before any face call runs.
            Assert.Null(ConfigServerContext.GetConfig(platform.Login().Id));
        }

        [Fact]
        public void TokenIsGrantedToTheConfiguredAccount()
        {
            var token = DynamicFaceServiceContext.GetIntellifToken();
            // The store maps each issued access token to the account it was issued to, here
            // "ifaas".
            Assert.Equal("ifaas", (string)_platform.Server.Store.Area("ifaas")["tokens"][token.Access_Token]);
        }

        [Fact]
        public void ZonesGiveDistrictsAreasAndCameras()
        {
            Assert.Equal("深圳市", DynamicFaceServiceContext.GetRootDistrictModel().Name);
            // Each list call takes a parent id from the level above, from the root down to areas
            // and cameras.
            Assert.Equal(new[] { "福田区", "南山区" }, DynamicFaceServiceContext.GetDistrictList(1).Select(d => d.Name));
            Assert.Equal(new[] { "101", "102" }, DynamicFaceServiceContext.GetAreaList(11).Select(a => a.Id));
            Assert.Equal(new[] { "1001", "1002" }, DynamicFaceServiceContext.GetCameraList(101).Select(c => c.Id));
        }

        [Fact]
        public void IdCardPhotoIsSavedAsAPicture()
        {
            // Puts a red PNG as base64 into the ID card's xp field. GetIdCardImage then writes it
            // out and returns a file path, and an unknown card number gives "".
            _platform.Server.Store.Find("ifaas", "idCards", "sfzh", "440304199001011234")["xp"] = TestImages.Base64(TestImages.Png(Color.Red));
            Assert.True(File.Exists(DynamicFaceServiceContext.GetIdCardImage("440304199001011234")));
            Assert.Equal("", DynamicFaceServiceContext.GetIdCardImage("440304000000000000"));
        }

        [Fact]
        public void IdCardPhotoPictureAddressAndCaptureGiveTheirImages()
        {
            var store = _platform.Server.Store;
            var id = DynamicFaceServiceContext.GetIdCardImageId("440304199001011234");
            Assert.Equal("/api/intellif/image/" + id + ".jpg", DynamicFaceServiceContext.GetIntellIfFaceImageByFaceId(id).Uri);
            Assert.Equal("", DynamicFaceServiceContext.GetIdCardImageId("440304000000000000"));
            // The remote URL is served by the fixture, so the uploaded image data must match face
            // 5001's stored photo exactly.
            var remote = DynamicFaceServiceContext.UploadRemoteImage("http://127.0.0.1:" + _platform.Port + "/api/intellif/face/5001.jpg", true, 1);
            Assert.Equal((string)store.Find("ifaas", "faces", "id", "5001")["photo"], (string)store.Find("ifaas", "images", "id", remote.Id)["data"]);
            // A URL for a face that does not exist uploads nothing and returns null.
            Assert.Null(DynamicFaceServiceContext.UploadRemoteImage("http://127.0.0.1:" + _platform.Port + "/api/intellif/face/9999.jpg", true, 1));
            Assert.Equal(10, DynamicFaceServiceContext.GetIntellIfImageInfoByFaceId("5001").FaceRectModel.Rect.Left);
            Assert.Null(DynamicFaceServiceContext.GetIntellIfImageInfoByFaceId("9999"));
        }

        [Fact]
        public void UploadedFaceIsFoundByEverySearchAndCounted()
        {
            var path = TestImages.Png(Color.Green);
            // Face 5002 gets the same PNG that is then uploaded, so the search below finds it with
            // score 1.0.
            _platform.Server.Store.Find("ifaas", "faces", "id", "5002")["photo"] = TestImages.Base64(path);
            // The upload returns its id as a string; the search request needs it parsed as a long
            // faceId.
            var search = new IntellIfSearchFaceRequest { faceId = long.Parse(DynamicFaceServiceContext.UploadLocalImage(path, true, 1).Id) };
            Assert.Equal(1.0, DynamicFaceServiceContext.GetIntellIfSearchFace(search, 1, 10).Single().Score);
            Assert.Equal("5002", DynamicFaceServiceContext.GetIntellIfSearchFaceByDistrictId(search, "1", 1, 10).Single().Id);
            // The same search limited to district "12" finds nothing, so the zone filter really
            // narrows the results.
            Assert.Empty(DynamicFaceServiceContext.GetIntellIfSearchFaceByDistrictId(search, "12", 1, 10));
            Assert.Equal("5002", DynamicFaceServiceContext.GetIntellIfSearchFaceByAreaId(search, "102", 1, 10).Single().Id);
            Assert.Equal("5002", DynamicFaceServiceContext.GetIntellIfSearchFaceByCameraId(search, "1003", 1, 10).Single().Id);
            var statistic = DynamicFaceServiceContext.GetIntellIfSearchFaceStatistic(search);
            Assert.Equal(1, statistic.Total);
            // The statistic counts matches per district id: one match in district "11".
            Assert.Equal(1, statistic.DistrictStatistic["11"]);
        }

        [Fact]
        public void QueryByZoneGivesItsCapturesNewestFirst()
        {
            var found = DynamicFaceServiceContext.GetIntellIfQueryFaceByZone(new IntellIfFaceQueryRequest { nodeId = 11, nodeType = "district" }, 1, 10);
            // Captures under district node 11 come back newest first: 5002 before 5001.
            Assert.Equal(new[] { "5002", "5001" }, found.Select(f => f.Id));
            Assert.Equal(10, found[1].FaceRectModel.Rect.Left);
        }

        [Fact]
        public void SearchByAnUnknownImageGivesNothing()
        {
            Assert.Null(DynamicFaceServiceContext.GetIntellIfSearchFace(new IntellIfSearchFaceRequest { faceId = 1 }, 1, 10));
            // An input that is not valid base64 makes the upload return null instead of throwing.
            Assert.Null(DynamicFaceServiceContext.UploadBase64Image("not base64!", false, 1));
        }
    }
}
