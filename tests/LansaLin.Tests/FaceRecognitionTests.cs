/*
 * Tests FaceRecognitionService on the fixture's "face" store: config data, 1:N search with
 * confirmation, red list lookup, 1:1 comparison and refusal of unknown searches. By default
 * requests go through the gatekeeper. One test switches IsPoliceNetwork on and sets the gatekeeper
 * port to 1, so its search can only succeed without the gatekeeper. Because ClientConfig.Instance
 * is shared, the constructor logs in first and Dispose switches IsPoliceNetwork off again after
 * each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LansaLin.Entities.Entities;
using LansaLin.Service.ServerContext;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Service.ServerJsonModel.FaceReconition;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Static face 1:N, red list, confirm, 1:1 and config data; off the police network through the gatekeeper.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class FaceRecognitionTests : IDisposable
    {
        private readonly PlatformFixture _platform;

        public FaceRecognitionTests(PlatformFixture platform)
        {
            _platform = platform;
            Assert.Null(ConfigServerContext.GetConfig(platform.Login().Id));
        }

        public void Dispose()
        {
            // Without this reset, the police-network switch would leak into later tests that share
            // ClientConfig.Instance.
            ClientConfig.Instance.IsPoliceNetwork = false;
        }

        /// <summary>
        /// Stores the given image as person F002's photo, uploads it together with a blue 8-pixel
        /// PNG, and runs a 1:N search with TopPic "2" over both data sources. The result comes back
        /// through the out parameter and the upload guid is returned for confirmation calls.
        /// </summary>
        private string UploadAndSearch(string face, out SearchFacesOneVsNResponse found)
        {
            _platform.Server.Store.Find("face", "people", "id", "F002")["photo"] = TestImages.Base64(face);
            var upload = FaceRecognitionService.UploadImages(face, TestImages.Png(Color.Blue, 8));
            Assert.Equal("000", upload.rtn);
            found = FaceRecognitionService.SearchFaces(new SearchFacesOneVsNRequest { guid = upload.guid, PlatformID = "P01", DataSource = "DS01,DS02", TopPic = "2", TimeOut = "30", UserID = "1", username = "admin" });
            return upload.guid;
        }

        [Fact]
        public void ConfigDataComesThroughTheGatekeeper()
        {
            var config = FaceRecognitionService.GetConfigData();
            // The config version the server reports must equal FaceConfigMinVersion.
            Assert.Equal(FaceRecognitionService.FaceConfigMinVersion, config.config);
            Assert.Equal(new[] { "DS01", "DS02" }, config.DataSource.ConvertAll(d => d.code));
            Assert.Equal("P02", config.PlatformId[1].code);
        }

        [Fact]
        public void OneVsNRanksTheUploadedFaceFirstAndConfirmsIt()
        {
            SearchFacesOneVsNResponse found;
            var guid = UploadAndSearch(TestImages.Png(Color.Red), out found);
            // TopPic "2" limits the member list to two entries; F002 is first with score "100"
            // because its photo is the uploaded image.
            Assert.Equal(2, found.Memberlist.Length);
            Assert.Equal("F002", found.Memberlist[0].id);
            Assert.Equal("100", found.Memberlist[0].score);
            string text = null;
            // IsConfirmOk reports success as a bool and puts any message into the ref string.
            Assert.True(FaceRecognitionService.IsConfirmOk(new FaceConfirmRequest { GUID = guid, USERID = "1", infolist = new FaceConfirmInfo { TopPicIndex = "1", PlatformID = "P01" } }, ref text));
            var data = new List<FaceConfirmInfoNew> { new FaceConfirmInfoNew { PlatformId = "P01", Index = 2 } };
            Assert.Equal("000", FaceRecognitionService.ConfirmMatching(new ConfirmMatchingRequest { Guid = guid, UserId = "1", Data = data }).rtn);
        }

        [Fact]
        public void OnThePoliceNetworkTheFaceServerIsCalledDirectly()
        {
            ClientConfig.Instance.IsPoliceNetwork = true;
            // With the gatekeeper port set to 1, a gatekeeper request could not reach the server,
            // so a successful search shows the face server was called directly.
            ClientConfig.Instance.GateKeeperPort = "1";
            SearchFacesOneVsNResponse found;
            UploadAndSearch(TestImages.Png(Color.Green), out found);
            Assert.Equal("F002", found.Memberlist[0].id);
        }

        [Fact]
        public void RedListKnowsOnlyRedListedPeople()
        {
            Assert.Equal("钱七", FaceRecognitionService.GetRedListPersonInfo(new GetRedListPersonInfoRequest { Id = "F003" }).name);
            // F001 is not on the red list, so the lookup answers with rtn "002".
            Assert.Equal("002", FaceRecognitionService.GetRedListPersonInfo(new GetRedListPersonInfoRequest { Id = "F001" }).rtn);
        }

        [Fact]
        public void OneVsOneScoresLikeness()
        {
            var red = TestImages.Base64(TestImages.Png(Color.Red));
            Assert.Equal("100", FaceRecognitionService.CompareFacesOneVsOne(new CompareFacesOneVsOneRequest { sourceImg = red, comparImg = red }).score);
            var other = FaceRecognitionService.CompareFacesOneVsOne(new CompareFacesOneVsOneRequest { sourceImg = red, comparImg = TestImages.Base64(TestImages.Png(Color.Blue, 8)) });
            // The score is text; for two different images it must parse below 100.
            Assert.True(double.Parse(other.score) < 100);
        }

        [Fact]
        public void UnknownSearchIsRefused()
        {
            Assert.Equal("002", FaceRecognitionService.SearchFaces(new SearchFacesOneVsNRequest { guid = "none", PlatformID = "P01", DataSource = "DS01", TopPic = "1", TimeOut = "30", UserID = "1", username = "admin" }).rtn);
            string text = null;
            Assert.False(FaceRecognitionService.IsConfirmOk(new FaceConfirmRequest { GUID = "none", infolist = new FaceConfirmInfo { TopPicIndex = "1" } }, ref text));
            // For an unknown GUID, IsConfirmOk returns false and sets the message text to the
            // parameter error.
            Assert.Equal("参数异常！", text);
        }
    }
}
