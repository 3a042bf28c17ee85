/*
 * Drives the screen-plan server calls end to end. Each test turns an anonymous request object into
 * JSON, hands it to a ScreenPlanServerContext method, and reads the JSON reply into a typed model
 * whose RetCode must be "000". Call is the one path for this, and Result and Plans narrow it to
 * raw dictionary rows or to a user's plans. Calls share the fixture server's data, so a plan or
 * split made early in a test is what later calls in that test read, change and delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.Entities;
using LansaLin.Models.Entities;
using LansaLin.Service;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// The video wall through ScreenPlanServerContext; replies are read into the client's JSON models.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class ScreenPlanTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so logging in here gives every test its own
        /// login before its first server call.
        /// </summary>
        public ScreenPlanTests(PlatformFixture platform)
        {
            platform.Login();
        }

        /// <summary>
        /// Posts the request through the method and reads the reply as T, which must be a success.
        /// </summary>
        private static T Call<T>(Func<string, string> method, object request) where T : PririBexJsonBaseModel
        {
            // The request is serialised with the same helper that parses the reply. The anonymous
            // types' property names, such as UserId and Deviceid, are therefore the JSON keys the
            // server receives.
            var reply = JsonHelper.DeserializeJsonToObject<T>(method(JsonHelper.SerializeObject(request)), true);
            // A non-"000" code fails the test here, before the caller reads the payload, so later
            // asserts never see a failed reply.
            Assert.Equal("000", reply.RetCode);
            return reply;
        }

        private static List<Dictionary<string, object>> Result(Func<string, string> method, object request)
        {
            // Calls without a dedicated payload model come back as string-keyed rows. Each value
            // keeps the type the JSON parser chose, which is why IsExecute is compared with 0L
            // further down.
            return Call<PririBexJsonBaseModel<List<Dictionary<string, object>>>>(method, request).Result;
        }

        private static List<XHPlanManage> Plans(string userId)
        {
            // Unlike GetPreplanList, which filters by Deviceid, this asks for every plan the user
            // can see across all screens.
            return Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.GetAllPreplanList, new { UserId = userId }).PreplanList;
        }

        [Fact]
        public void ScreensDecodersAndPlans()
        {
            // Single also proves that user 2's screen list holds nothing but w1.
            Assert.Equal("w1", Call<PririBexScreenJsonModel>(ScreenPlanServerContext.GetScreenList, new { UserId = "2" }).ScreenList.Single().Id);
            // Decoders are filtered by the wall id sent as Deviceid, and w2 yields exactly d2. The
            // next line expects three channels on d1.
            Assert.Equal("d2", Result(ScreenPlanServerContext.GetDecoderList, new { UserId = "1", Deviceid = "w2" }).Single()["Id"]);
            Assert.Equal(3, Result(ScreenPlanServerContext.GetDecoderChannelList, new { UserId = "1", DecoderId = "d1" }).Count);

            // The created plan comes back in PreplanList, so its server-assigned Id can drive the
            // update and delete below.
            var plan = Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.AddPreplan, new { UserId = "1", Planname = "演练", Deviceid = "w2" }).PreplanList.Single();
            // Writing plan.Id in the anonymous type produces the JSON key Id. Only the new name is
            // sent alongside it.
            Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.UpdatePreplan, new { UserId = "1", plan.Id, Planname = "演练二" });
            var ofScreen = Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.GetPreplanList, new { UserId = "1", Deviceid = "w2" }).PreplanList;
            // Reading back through w2's own plan list confirms the rename was stored against that
            // plan.
            Assert.Equal("演练二", ofScreen.Single(p => p.Id == plan.Id).Planname);
            // User 2's full list holds only p2, so the plan user 1 just added is not visible to
            // user 2.
            Assert.Equal(new[] { "p2" }, Plans("2").Select(p => p.Id));
            Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.DeletePreplan, new { UserId = "1", plan.Id });
            // After the delete the plan is gone from user 1's full list, not only from w2's list.
            Assert.DoesNotContain(Plans("1"), p => p.Id == plan.Id);
        }

        [Fact]
        public void SplitScreensOfAPlan()
        {
            // This split is sent inline with the new plan and holds one camera channel. Its id is
            // chosen here so later calls can address it.
            var split = new XHSplitScreen { id = "t-a", virscreenno = "1", decoderid = "d1", Channels = new List<Channelinfo> { new Channelinfo { Id = "cam-001" } } };
            var plan = Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.AddPreplan, new { UserId = "1", Planname = "分屏", Deviceid = "w1", ScreenList = new[] { split } }).PreplanList.Single();
            // Attaching a second split by PlanId gives the order t-a then t-b, which the index
            // checks below rely on.
            Call<PririBexSplitScreenJsonMode>(ScreenPlanServerContext.AddSplitScreen, new { UserId = "1", PlanId = plan.Id, id = "t-b", virscreenno = "2" });
            // The update finds the split only by the id inside ScreenList. The single channelId
            // sent here comes back as that split's Channels list.
            Call<PririBexSplitScreenJsonMode>(ScreenPlanServerContext.UpdateSplitScreen, new { UserId = "1", ScreenList = new[] { new { id = "t-b", displaytimeinterval = 30, channelId = "cam-002" } } });
            // A delegate is used so that each read queries the server again after the preceding
            // change.
            Func<List<XHSplitScreen>> splits = () => Call<PririBexSplitScreenJsonMode>(ScreenPlanServerContext.GetSplitScreenList, new { UserId = "1", PlanId = plan.Id }).ScreenList;
            var both = splits();
            // Index 0 is t-a and index 1 is t-b, the order in which they were added.
            Assert.Equal("cam-001", both[0].Channels.Single().Id);
            Assert.Equal(30, both[1].displaytimeinterval);
            Assert.Equal("cam-002", both[1].Channels.Single().Id);

            // The reply to a delete has no payload, so the base model is enough to check RetCode.
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.DeleteSplitScreen, new { UserId = "1", Id = "t-a" });
            Assert.Equal("t-b", splits().Single().id);
            // The plan's splits are replaced as a whole. t-b is still present before this call,
            // yet afterwards only t-c and t-d remain, in the given order.
            Call<PririBexSplitScreenJsonMode>(ScreenPlanServerContext.InsertWholeSplitScreen, new { UserId = "1", PlanId = plan.Id, ScreenList = new[] { new { id = "t-c", virscreenno = "1" }, new { id = "t-d", virscreenno = "2" } } });
            Assert.Equal(new[] { "t-c", "t-d" }, splits().Select(s => s.id));

            // One call creates a new plan from the given splits and camera ids, and the plan comes
            // back just as it does from AddPreplan.
            var copy = Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.SaveAsSplitScreen, new { UserId = "1", Planname = "分屏-副本", Deviceid = "w1", ScreenList = new[] { new { id = "t-e" } }, CameraIds = new[] { "cam-003" } }).PreplanList.Single();
            Assert.Equal("t-e", Call<PririBexSplitScreenJsonMode>(ScreenPlanServerContext.GetSplitScreenList, new { UserId = "1", PlanId = copy.Id }).ScreenList.Single().id);
            // The copy's cameras are returned in the plan model's data member with lower-case
            // field names.
            Assert.Equal("cam-003", Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.GetPlanCameras, new { UserId = "1", PlanId = copy.Id }).data.Single().id);
        }

        [Fact]
        public void CamerasOfAPlanAndItsRunOnTheWall()
        {
            // Links cam-003 to the seeded plan p2. The returned link's Id is what the update and
            // delete take.
            var link = Call<PririBexScreenCameraJsonMode>(ScreenPlanServerContext.AddScreenCamera, new { UserId = "1", PlanId = "p2", CameraId = "cam-003" }).PlanCamList.Single();
            // The update moves the existing link to another camera rather than adding one, so the
            // list still has a single entry.
            Call<PririBexScreenCameraJsonMode>(ScreenPlanServerContext.UpdateScreenCamera, new { UserId = "1", link.Id, CameraId = "cam-002" });
            Func<List<XHPlanToCamera>> links = () => Call<PririBexScreenCameraJsonMode>(ScreenPlanServerContext.GetScreenCameraList, new { UserId = "1", PlanId = "p2" }).PlanCamList;
            Assert.Equal("cam-002", links().Single().CameraId);
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.DeleteScreenCamera, new { UserId = "1", link.Id });
            // Deleting by link Id leaves p2 with no links at all.
            Assert.Empty(links());

            // Adding two cameras and then removing one leaves only cam-003, whose seeded name is
            // checked two lines down.
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.AddPlanCameras, new { UserId = "1", PlanId = "p2", CameraIds = new[] { "cam-001", "cam-003" } });
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.DeletePlanCameras, new { UserId = "1", PlanId = "p2", CameraIds = new[] { "cam-001" } });
            Assert.Equal("实验小学操场", Call<PririBexPreplanJsonModel>(ScreenPlanServerContext.GetPlanCameras, new { UserId = "1", PlanId = "p2" }).data.Single().cameraName);

            // The row for wall w1 is re-read on each call, so the effects of start and end can
            // both be observed.
            Func<Dictionary<string, object>> wall = () => Result(ScreenPlanServerContext.GetUserDecodeInfo, new { UserId = "1" }).Single(s => (string)s["Deviceid"] == "w1");
            // Starting the plan records p2 as the plan of wall w1.
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.StartPlanToScreen, new { UserId = "1", Deviceid = "w1", PlanId = "p2" });
            Assert.Equal("p2", wall()["PlanId"]);
            Call<PririBexJsonBaseModel>(ScreenPlanServerContext.EndPlanToScreen, new { UserId = "1", Deviceid = "w1", PlanId = "p2" });
            // The JSON parser yields a long for this number, so the expected value must be 0L for
            // Assert.Equal to match.
            Assert.Equal(0L, wall()["IsExecute"]);
        }
    }
}
