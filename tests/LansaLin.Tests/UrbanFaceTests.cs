/*
 * Tests the urban face service against the fixture server, whose urbanFace area holds tokens,
 * people, captures and uploads that the tests edit directly. Each instance logs in to the
 * platform, asserts that no config is stored, and gets an urban token by session id. That token is
 * passed by ref to every call, so a call that renews it writes the new one back. Clearing the
 * tokens area makes the held token unknown to the server, which is how renewal and logout
 * behaviour are driven.
 */
using System.Drawing;
using System.IO;
using LansaLin.Service.ServerContext;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Service.ServerJsonModel.FaceReconition;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Urban face platform: token login and relogin, recognition, people search, org tree and control tasks.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class UrbanFaceTests
    {
        private readonly PlatformFixture _platform;
        private readonly string _sessionId;
        /// <summary>
        /// Because every call takes this by ref, a renewed token replaces the held one.
        /// </summary>
        private UrbanTokenModel _token;

        public UrbanFaceTests(PlatformFixture platform)
        {
            _platform = platform;
            _sessionId = platform.Login().SessionId;
            Assert.Null(ConfigServerContext.GetConfig("1"));
            Assert.True(UrbanFaceService.LoginBySessionId(_sessionId, out _token));
        }

        /// <summary>
        /// Read through the fixture on each access, so edits made by one statement are seen by the
        /// next.
        /// </summary>
        private JObject Area => _platform.Server.Store.Area("urbanFace");

        [Fact]
        public void PasswordLoginGivesATokenOnlyForTheRightPasswordAndRenewsItWithThePassword()
        {
            UrbanTokenModel token;
            UrbanFaceService.Logout();
            Assert.True(UrbanFaceService.Login("urban", "Urban@123", out token));
            // The returned token is stored in the tokens area under its own value.
            Assert.NotNull(Area["tokens"][token.token]);
            ((JObject)Area["tokens"]).RemoveAll();
            // Although every token has been cleared, this call succeeds after a password login and
            // returns the seeded top department.
            Assert.Equal("市局", UrbanFaceService.GetEquipmentTree(ref token)[0].deptname);
            // A wrong password returns false and sets the out token to null.
            Assert.False(UrbanFaceService.Login("urban", "wrong", out token));
            Assert.Null(token);
        }

        [Fact]
        public void ExpiredTokenIsRenewedOnceOn004And607()
        {
            // Kept so the renewed token can be shown to differ from it.
            var old = _token.token;
            ((JObject)Area["tokens"]).RemoveAll();
            // The unknown token is renewed during the call and written back through ref, which
            // changes _token.
            Assert.Equal("市局", UrbanFaceService.GetEquipmentTree(ref _token)[0].deptname);
            Assert.NotEqual(old, _token.token);
            ((JObject)Area["tokens"]).RemoveAll();
            // Upload renews the token in the same way after the renewed token is cleared again.
            var upload = UrbanFaceService.UploadImage(new UrbanFaceUploadImageRequest { base64 = TestImages.Base64(TestImages.Png(Color.Red)) }, ref _token);
            Assert.Equal("200", upload.code);
        }

        [Fact]
        public void AfterLogoutAnExpiredTokenIsNotRenewed()
        {
            UrbanFaceService.Logout();
            ((JObject)Area["tokens"]).RemoveAll();
            // After Logout a cleared token is not renewed, and the call returns null.
            Assert.Null(UrbanFaceService.GetEquipmentTree(ref _token));
        }

        [Fact]
        public void CutFaceGivesTheFaceAsAFileAndNothingForAnEmptyPicture()
        {
            var picture = TestImages.Png(Color.Red);
            var faces = UrbanFaceService.DetectFaces(picture, ref _token);
            // A one-colour picture yields one face file with the same bytes as the input.
            Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Assert.Single(faces)));
            var empty = Path.GetTempFileName();
            // An empty file yields null, not an empty list.
            Assert.Null(UrbanFaceService.DetectFaces(empty, ref _token));
        }

        [Fact]
        public void OneVsNFindsTheUploadedFaceAndConfirmsOnlyItsIdCard()
        {
            var picture = TestImages.Base64(TestImages.Png(Color.Green));
            // Giving person U002 the same photo that is about to be uploaded makes U002 the match.
            _platform.Server.Store.Find("urbanFace", "people", "id", "U002")["photo"] = picture;
            // The upload returns staticId, the guid that the search and confirm calls refer to.
            var id = UrbanFaceService.UploadImage(new UrbanFaceUploadImageRequest { base64 = picture, type = 1 }, ref _token).staticId;
            var found = UrbanFaceService.RecognizeOneVsN(new UrbanFaceRecognizeOneVsNRequest { guid = id, platformId = "U1,U2", libids = "L1", limit = "5" }, ref _token);
            Assert.Equal("U002", found.result[0].id);
            // Results are also merged per person into two entries, each listing its platforms
            // under rhInfo.
            Assert.Equal(2, found.merge.Count);
            Assert.Equal("城市人像二期", found.merge[0].rhInfo[1].platformname);
            // Confirm succeeds only with the id card of the matched person, while another card
            // gives 002.
            Assert.Equal("000", UrbanFaceService.Confirm(new UrbanFaceConfirmRequest { guid = id, idcard = "440303198502022222", index = "1", similarity = "100" }, ref _token).code);
            Assert.Equal("002", UrbanFaceService.Confirm(new UrbanFaceConfirmRequest { guid = id, idcard = "440303198001011111", index = "1" }, ref _token).code);
        }

        [Fact]
        public void OneVsOneScoresLikenessPerPlatform()
        {
            var red = TestImages.Base64(TestImages.Png(Color.Red));
            // Comparing a picture with itself yields one entry per platform, two here, and
            // similarity 100 on the first.
            var compared = UrbanFaceService.RecognizeOneVsOne(new UrbanFaceRecognizeOneVsOneRequest { sourceImg = red, comparImg = red }, ref _token);
            Assert.Equal(2, compared.info.Count);
            Assert.Equal("100", compared.info[0].similarity);
        }

        [Fact]
        public void IdCardPhotoIsFoundOnlyForAKnownPhoto()
        {
            // Seeding U003's photo gives the id-card lookup a known value. A person without a
            // photo gives 002.
            _platform.Server.Store.Find("urbanFace", "people", "id", "U003")["photo"] = "AAEC";
            Assert.Equal("AAEC", UrbanFaceService.FindImageByIdCard(new UrbanFaceFindImageByIdCardRequest { idcard = "440303199003033333" }, ref _token).base64);
            Assert.Equal("002", UrbanFaceService.FindImageByIdCard(new UrbanFaceFindImageByIdCardRequest { idcard = "440303198001011111" }, ref _token).code);
        }

        [Fact]
        public void PeopleSearchFindsTheCaptureAndItsBigImage()
        {
            var path = TestImages.Png(Color.Blue);
            var picture = TestImages.Base64(path);
            ((JArray)Area["captures"]).Add(new JObject { ["imgGuid"] = "C9", ["videoSerial"] = "V01", ["captureTime"] = "2026-12-03 10:00:00", ["face"] = picture, ["bigImg"] = picture });
            // base64Img is given a file path here, not Base64 text. The capture added above must
            // be the one found in the time range.
            var found = UrbanFaceService.PeopleSearch(new PeopleSearchResquest { base64Img = path, threshold = "90", startTime = "2026-12-01 00:00:00", endTime = "2026-12-31 00:00:00", page = 1, number = 10 }, ref _token);
            Assert.Equal("1", found.total);
            Assert.Equal("C9", Assert.Single(found.list).imgGuid);
            // A capture with its own big image yields a file whose bytes match it. C001 yields a
            // server path instead, and an unknown guid yields null.
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(UrbanFaceService.BigImageSearch("C9", ref _token)));
            Assert.Equal("/facePlatform/cap/C001_big.jpg", UrbanFaceService.BigImageSearch("C001", ref _token));
            Assert.Null(UrbanFaceService.BigImageSearch("none", ref _token));
        }

        [Fact]
        public void ConfigGivesPlatformsAndLibrariesAndJumpsKeepThePicture()
        {
            var config = UrbanFaceService.GetUrbanFaceConfig(new UrbanFaceServerRequestBase(), ref _token).result;
            // Platforms come back in the order U1 then U2, followed by the seeded library list.
            Assert.Equal(new[] { "U1", "U2" }, config.platforms.ConvertAll(p => p.platformId));
            Assert.Equal("重点人员库", config.dataSource[0].libname);
            var picture = TestImages.Base64(TestImages.Png(Color.Green));
            // The jump returns a page address on the face platform with a guid query.
            var page = UrbanFaceService.JumpUrbanStaticRecgnition(new JumpUrbanStaticRecognitonRequest { imageData = picture, modCode = "M1" }, ref _token).url;
            Assert.StartsWith("http://127.0.0.1:" + _platform.Port + "/facePlatform/staticRecog?guid=", page);
            // The threshold sent with a dynamic jump appears in the returned address.
            Assert.Contains("threshold=80", UrbanFaceService.JumpUrbanDynamicRecognition(new JumpUrbanDynamicRecognitonRequest { imageData = picture, threshold = 80 }, ref _token).url);
            var guid = UrbanFaceService.JumpUrbanRecognition(new JumpUrbanRecognitonRequest { imageData = picture }, ref _token).guid;
            // The guid keys the uploaded picture in the uploads area, so the stored Base64 equals
            // what was sent.
            Assert.Equal(picture, (string)Area["uploads"][guid]);
            // An empty picture is refused with 002.
            Assert.Equal("002", UrbanFaceService.JumpUrbanRecognition(new JumpUrbanRecognitonRequest { imageData = "" }, ref _token).code);
        }

        [Fact]
        public void OrgTreeComesWithChildren()
        {
            var tree = UrbanFaceService.GetEquipmentTree(ref _token);
            // The top department holds its sub-departments in children, in seeded order.
            Assert.Equal(new[] { "福田分局", "南山分局" }, tree[0].children.ConvertAll(c => c.deptname));
        }

        [Fact]
        public void ControlTaskIsAddedFoundEditedStoppedAndDeleted()
        {
            // Creation returns no id, so the task is found by a keyword from its name.
            Assert.Equal("000", UrbanFaceService.CreateControlTask(new UrbanFaceCreateControlTaskRequest { name = "测试布控", type = "2", threshold = "85", startTime = "2026-12-10 00:00:00", endTime = "2026-12-20 00:00:00" }, ref _token).code);
            var task = Assert.Single(UrbanFaceService.QueryControlTasks(new UrbanFaceQueryControlTasksRequest { keywords = "测试", page = "1", number = "10" }, ref _token).result.list);
            // The threshold is sent as a string and read back as the number 85.
            Assert.Equal(85, task.threshold);
            Assert.Equal("000", UrbanFaceService.UpdateControlTask(new UrbanFaceUpdateControlTaskRequest { Id = task.id, name = "测试布控二" }, ref _token).code);
            Assert.Equal("000", UrbanFaceService.StopControlTask(new UrbanFaceStopControlTaskRequest { ids = task.id }, ref _token).code);
            var changed = UrbanFaceService.QueryControlTaskById(new UrbanFaceQueryControlTaskByIdRequest { Id = task.id }, ref _token).result;
            Assert.Equal("测试布控二", changed.name);
            // After the stop, the status reads 2 and the renamed name is kept.
            Assert.Equal(2, changed.status);
            Assert.Equal("000", UrbanFaceService.DeleteControlTask(new UrbanFaceDeleteControlTaskRequest { ids = task.id }, ref _token).code);
            // A second delete of the same id, and a lookup after deletion, both give 002.
            Assert.Equal("002", UrbanFaceService.DeleteControlTask(new UrbanFaceDeleteControlTaskRequest { ids = task.id }, ref _token).code);
            Assert.Equal("002", UrbanFaceService.QueryControlTaskById(new UrbanFaceQueryControlTaskByIdRequest { Id = task.id }, ref _token).code);
        }
    }
}
