/*
 * Exercises the technology-integration service against the fixture server. It covers face records
 * by camera and time, vehicle pass records, picture downloads by direct address or through the
 * image proxy, and real-time polling. The constructor logs in and asserts that the user has no
 * stored config before any test runs. Downloaded bytes are compared with the Base64 data the
 * server store holds for the same record.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using LansaLin.Service.ServerContext;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Technology integration: face records from IFaaS with its token, vehicle records and real-time polling from 3A.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class TechnologyIntegrationTests
    {
        private readonly PlatformFixture _platform;

        public TechnologyIntegrationTests(PlatformFixture platform)
        {
            _platform = platform;
            Assert.Null(ConfigServerContext.GetConfig(platform.Login().Id));
        }

        [Fact]
        public void FaceRecordsOfACameraInATime()
        {
            // Camera 1001 has one face record in the range. Its ImageUri is a server-relative
            // path, not a full address.
            var faces = TechnologyIntegrationServiceContext.GetIntellifFaceInfos("1001", new DateTime(2025, 11, 30), new DateTime(2025, 12, 31), 1, 10);
            Assert.Equal("/api/intellif/face/5001.jpg", Assert.Single(faces).ImageUri);
            // An unknown camera makes the call throw a plain Exception carrying the server's
            // message, rather than return an empty list.
            var error = Assert.Throws<Exception>(() => TechnologyIntegrationServiceContext.GetIntellifFaceInfos("9999", DateTime.Today, DateTime.Now, 1, 10));
            Assert.Contains("摄像机不存在", error.Message);
        }

        [Fact]
        public void VehicleRecordsOfACameraInATime()
        {
            var passes = TechnologyIntegrationServiceContext.GetVehicleRecognitionInfos("1", "1001", new DateTime(2026, 12, 1), new DateTime(2026, 12, 3));
            // Passes come back in descending ID order, 303 before 301.
            Assert.Equal(new long[] { 303, 301 }, passes.Select(v => v.ID));
            // A start time later than the end time is rejected with an exception.
            Assert.Throws<Exception>(() => TechnologyIntegrationServiceContext.GetVehicleRecognitionInfos("1", "1001", new DateTime(2026, 12, 3), new DateTime(2026, 12, 1)));
        }

        [Fact]
        public void PassPictureLoadsAtItsAddressAndFacePictureThroughTheImageProxy()
        {
            // Pointing the image proxy at the fixture server lets proxied downloads be checked
            // locally.
            PlatformFixture.SetAppSetting("ImageProxyServer", "http://127.0.0.1:" + _platform.Port + "/");
            // A proxied address is the proxy base followed by a url query parameter that holds the
            // picture's path.
            var proxy = ConfigurationManager.AppSettings["ImageProxyServer"] + "?url=";
            var pass = Assert.Single(TechnologyIntegrationServiceContext.GetVehicleRecognitionInfos("1", "1002", new DateTime(2026, 12, 1), new DateTime(2026, 12, 2)));
            var face = Assert.Single(TechnologyIntegrationServiceContext.GetIntellifFaceInfos("1001", new DateTime(2025, 11, 30), new DateTime(2025, 12, 31), 1, 10));
            using (var web = new WebClient())
            {
                // The vehicle ImageUri is a full address. Its path is the key that finds the
                // seeded record, and the download must equal that record's decoded image.
                Assert.Equal(Convert.FromBase64String((string)_platform.Server.Store.Find("technologyIntegration", "vehicles", "ImageUri", new Uri(pass.ImageUri).AbsolutePath)["Image"]), web.DownloadData(pass.ImageUri));
                // The face ImageUri is only a path, so it is fetched through the proxy, and the
                // bytes must match the seeded photo.
                Assert.Equal(Convert.FromBase64String((string)_platform.Server.Store.Find("ifaas", "faces", "imageData", face.ImageUri)["photo"]), web.DownloadData(proxy + face.ImageUri));
                // For an unknown path the proxy answers with an error status, which WebClient
                // raises as WebException.
                Assert.Throws<WebException>(() => web.DownloadData(proxy + "/car/999.jpg"));
            }
        }

        [Fact]
        public void RealTimePollingGivesOnlyNewPassesOfEachSourceSet()
        {
            // Both cameras are polled as one set, and the first poll returns the existing passes
            // with the highest ID first.
            var cameras = new[] { "1001", "1002" };
            Assert.Equal(303, TechnologyIntegrationServiceContext.GetRealTimeVehicleRecognitionInfos("1", cameras, DateTime.Today, DateTime.Now).First().ID);
            ((JArray)_platform.Server.Store.Area("technologyIntegration")["vehicles"]).Add(new JObject { ["ID"] = 304, ["CameraId"] = "1002", ["PassTime"] = "2026-12-03 08:00:00" });
            // Once a new pass is added to the store, the next poll for the same set returns only
            // that pass.
            Assert.Equal(304, Assert.Single(TechnologyIntegrationServiceContext.GetRealTimeVehicleRecognitionInfos("1", cameras, DateTime.Today, DateTime.Now)).ID);
            // A poll with nothing new returns an empty list, so the position reached is kept
            // between polls.
            Assert.Empty(TechnologyIntegrationServiceContext.GetRealTimeVehicleRecognitionInfos("1", cameras, DateTime.Today, DateTime.Now));
            // A different camera set keeps its own position, so it starts again from the existing
            // passes.
            Assert.Equal(303, TechnologyIntegrationServiceContext.GetRealTimeVehicleRecognitionInfos("1", new[] { "1001" }, DateTime.Today, DateTime.Now).First().ID);
        }
    }
}
