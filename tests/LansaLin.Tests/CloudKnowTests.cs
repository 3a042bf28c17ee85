/*
 * Points CloudKnowService at the fixture's port through the CloudKnowServer app setting and turns
 * on the police-network flag of the shared ClientConfig singleton in the constructor. Dispose
 * turns the flag off again after each test so it does not carry into other tests. A look-up
 * returns a URL ending in the type and id of the record found, or a null URL when the record or
 * the account is unknown.
 */
using System;
using LansaLin.Entities.Entities;
using LansaLin.Service.ServerContext;
using LansaLin.Service.ServerJsonModel.CloudKnow;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// CloudKnow person, phone and vehicle look-ups on the police network (server from the CloudKnowServer setting).
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class CloudKnowTests : IDisposable
    {
        public CloudKnowTests(PlatformFixture platform)
        {
            PlatformFixture.SetAppSetting("CloudKnowServer", "http://127.0.0.1:" + platform.Port + "/");
            ClientConfig.Instance.IsPoliceNetwork = true;
        }

        public void Dispose()
        {
            ClientConfig.Instance.IsPoliceNetwork = false;
        }

        [Fact]
        public void LookupsGiveThePageOfTheRecordFound()
        {
            Assert.EndsWith("type=person&id=P1", CloudKnowService.SearchIDCardNumber(new SearchIDCardNumberRequest { username = "管理员", useraccount = "admin", idcard = "440304199001011234" }).URL);
            Assert.EndsWith("type=phone&id=T1", CloudKnowService.SearchPhoneNumber(new SeachPhoneNumberRequest { username = "管理员", useraccount = "admin", dhhm = "13900000001" }).URL);
            Assert.EndsWith("type=vehicle&id=V1", CloudKnowService.SearchVehicle(new SearchVehicleRequest { username = "管理员", useraccount = "admin", carno = "粤B12345", cjh = "LSVAB1234C5678901" }).URL);
        }

        [Fact]
        public void NoPageForAnUnknownRecordOrAccount()
        {
            // A plate that matches but a chassis number that does not gives no page.
            Assert.Null(CloudKnowService.SearchVehicle(new SearchVehicleRequest { username = "管理员", useraccount = "admin", carno = "粤B12345", cjh = "other" }).URL);
            // An unknown account gets a null URL for a known phone number.
            Assert.Null(CloudKnowService.SearchPhoneNumber(new SeachPhoneNumberRequest { username = "x", useraccount = "nobody", dhhm = "13900000001" }).URL);
        }

        [Fact]
        public void OffThePoliceNetworkLookupsAreRefused()
        {
            ClientConfig.Instance.IsPoliceNetwork = false;
            // With the flag off, the look-up throws NotSupportedException instead of returning a
            // result.
            Assert.Throws<NotSupportedException>(() => CloudKnowService.SearchPhoneNumber(new SeachPhoneNumberRequest { dhhm = "13900000001" }));
        }
    }
}
