/*
 * Drives the user-login services against the test platform server and checks results both in the
 * returned objects and in the server's Store, which holds sessions, online records, QR codes and
 * SMS codes. Some tests write into the Store first to set up a case, such as an earlier login
 * record or the user behind a QR code. A test that changes shared data puts it back, as the
 * password change does, so later tests in the collection can still log in.
 */
using System.Collections.Generic;
using System.IO;
using LansaLin.Commons;
using LansaLin.Dal;
using LansaLin.Models.Enum;
using LansaLin.Service;
using LansaLin.Service.Commons;
using LansaLin.Service.ServerContext;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Job 1: log in and out (password, reconnect, password rule and change, QR code, PKI, SMS) against the stand-in.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class LoginTests
    {
        private readonly PlatformFixture _platform;

        public LoginTests(PlatformFixture platform)
        {
            _platform = platform;
        }

        /// <summary>
        /// Builds the JSON body with LoginName and Password properties that the login services
        /// read.
        /// </summary>
        private static string Credentials(string loginName, string password)
        {
            return JsonConvert.SerializeObject(new { LoginName = loginName, Password = password });
        }

        [Fact]
        public void PasswordLoginBothFormsThenLogout()
        {
            // The fixture login also stores this session in WebClientHelp, so later requests carry
            // it.
            var user = _platform.Login();
            Assert.Equal("1", user.Id);
            Assert.Equal("管理员", user.Nickname);
            // A second user logs in through the explicit request URI, and this session exists
            // alongside the admin one.
            var second = UserInfoServerContext.UserLogin(Credentials("zhangsan", "Zs@123456"), PririBexRequestUrl.UserLoginRequestUri);
            Assert.Equal("2", second.Id);
            Assert.Equal(4, second.Defaultdividednum);
            // Logging out removes only this session; the check after it confirms the admin session
            // still maps to user 1.
            UserInfoServerContext.UserLoginOut(second.Id, second.SessionId);
            Assert.Null(_platform.Server.Store.SessionUser(second.SessionId));
            Assert.Equal("1", _platform.Server.Store.SessionUser(user.SessionId));
        }

        [Fact]
        public void AuthLoginThenReconnect()
        {
            var user = UserInfoServerContext.AuthUserLogin(Credentials("admin", "Admin@123"));
            Assert.Equal(LoginRefCodeEnum.Success, user.LoginRefEnum);
            // Reconnect takes a query string with the user id and the current session. It yields a
            // new session, and the old one no longer maps to any user.
            var again = UserInfoServerContext.AuthLoginReconnect("?userId=1&sessionId=" + user.SessionId);
            Assert.Equal(LoginRefCodeEnum.Success, again.LoginRefEnum);
            Assert.Equal("1", _platform.Server.Store.SessionUser(again.SessionId));
            Assert.Null(_platform.Server.Store.SessionUser(user.SessionId));
        }

        [Fact]
        public void PasswordRuleAndChange()
        {
            _platform.Login("lisi", "Ls@123456");
            // The rule arrives as a dictionary, and the regular expression sits under
            // propertiesvalue.
            var rule = UserInfoServerContext.GetPasswordRegex<Dictionary<string, string>>()["propertiesvalue"];
            Assert.Matches(rule, "Ls@654321");
            string Change(string oldPassword, string newPassword) => JsonConvert.SerializeObject(new { LoginName = "lisi", OldPassword = oldPassword, NewPassword = newPassword });
            // A new password that breaks the rule is rejected with a plain Exception.
            Assert.Throws<System.Exception>(() => UserInfoServerContext.UserModifyPassword(Change("Ls@123456", "12345678")));
            // The data layer looks up the user before changing anything, so an unknown login name
            // fails with this message.
            Assert.Equal("用户不存在", Assert.Throws<System.Exception>(() => XHUserDal.ModifyUserPassword("nobody", "Ls@123456", "Ls@654321")).Message);
            UserInfoServerContext.UserModifyPassword(Change("Ls@123456", "Ls@654321"));
            Assert.Equal("3", _platform.Login("lisi", "Ls@654321").Id);
            // Restores the first password so later logins as this user in the collection still
            // succeed.
            UserInfoServerContext.UserModifyPassword(Change("Ls@654321", "Ls@123456"));
        }

        [Fact]
        public void LastLoginIsTheOneBeforeThisLogin()
        {
            // Seeds user 1's online record before logging in. The lookup must return exactly these
            // values, which shows it reports the previous login and not the one just made.
            _platform.Server.Store.Area("org")["online"]["1"] = new JObject { ["LastLoginIp"] = "10.0.0.9", ["LastLoginTime"] = "2026-01-02 09:00:00", ["LastOnlineSeconds"] = 60 };
            var last = XHOnlineUserServiceContext.GetXhOnlineUser(_platform.Login().Id);
            // LastOnlineSeconds is compared as a double, hence 60.0 in the tuple.
            Assert.Equal(("10.0.0.9", "2026-01-02 09:00:00", 60.0), (last.LastLoginIp, last.LastLoginTime, last.LastOnlineSeconds));
        }

        [Fact]
        public void QrCodeLogin()
        {
            // GetUserCodeLogin returns a stream, and the code is its whole text.
            string NewCode()
            {
                using (var reader = new StreamReader(UserInfoServerContext.GetUserCodeLogin()))
                {
                    return reader.ReadToEnd();
                }
            }
            var first = NewCode();
            var codes = (JObject)_platform.Server.Store.Area("auth")["qrCodes"];
            // A code with no UserId has not been scanned yet, so logging in with it throws.
            Assert.Throws<System.Exception>(() => UserInfoServerContext.UserLoginByCode(first));
            // Writing UserId into the stored code acts as the scan by user 2.
            codes[first]["UserId"] = "2";
            Assert.Equal("zhangsan", UserInfoServerContext.UserLoginByCode(first).Loginname);
            var second = NewCode();
            codes[second]["UserId"] = "2";
            // AuthorizeByCode takes a second value. The first value throws LoginException, and the
            // second returns user 2.
            Assert.Throws<LoginException>(() => UserInfoServerContext.AuthorizeByCode(second, "999999"));
            Assert.Equal("2", UserInfoServerContext.AuthorizeByCode(second, "000002").Id);
        }

        [Fact]
        public void PkiLogin()
        {
            // PKI login takes three steps: fetch the original text, have it signed under a
            // certificate id, then send the signed data. The reply is checked for RetCode 000, the
            // user and a session mapped in the Store.
            var original = (string)JObject.Parse(PKIVerificationServerContext.GetOriginalCode())["original"];
            var signed = JObject.Parse(PKIVerificationServerContext.SignInRequestByPKI(JsonConvert.SerializeObject(new { original, certId = "CERT-000002" })));
            var reply = PKIVerificationServerContext.UserLoginByPKI(JsonConvert.SerializeObject(new { signedData = (string)signed["signedData"] }));
            Assert.Equal("000", reply.RetCode);
            Assert.Equal("zhangsan", reply.UserInfo.LoginName);
            Assert.Equal("2", _platform.Server.Store.SessionUser(reply.SessionId));
        }

        [Fact]
        public void SmsCodeSentThenVerified()
        {
            Assert.Equal("000", (string)JObject.Parse(SmsVerificationServerContext.SendSMSCode("{\"LoginName\":\"zhangsan\"}"))["retCode"]);
            // The code that was sent is read straight from the server's Store.
            var code = (string)_platform.Server.Store.Area("auth")["smsCodes"]["zhangsan"];
            string Verify(string c) => (string)JObject.Parse(SmsVerificationServerContext.VerificationSMSCode(JsonConvert.SerializeObject(new { LoginName = "zhangsan", Code = c })))["retCode"];
            // Picks a value that surely differs from the real code; the wrong code must give 003.
            Assert.Equal("003", Verify(code == "000000" ? "111111" : "000000"));
            Assert.Equal("000", Verify(code));
        }
    }
}
