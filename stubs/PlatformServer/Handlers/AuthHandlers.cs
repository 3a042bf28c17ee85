// Stand-in for the 3A server's login endpoints (password, reconnect, logout, password change and rule,
// QR-code, PKI and SMS login) that UserInfoServerContext, PKIVerificationServerContext and
// SmsVerificationServerContext call. Data: area "auth" (users, passwordRule); logins
// are recorded in area "org" (online: the latest login of each user, lastLogin: the one before it).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Login and logout. Login bodies: {"LoginName","Password"}; a wrong password answers "003"
    /// (LoginException), an unknown login name "002" (UsernameException).
    /// </summary>
    public class AuthHandlers : IHandlerSet
    {
        private static readonly Random Codes = new Random();

        /// <summary>
        /// Registers the login paths; only the password change and rule need a session.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/xEyeWeb/user/userLogin.do", r => PasswordLogin(store, r), false);
            router.Add("/AAA/auth/user/userLogin", r => PasswordLogin(store, r), false);
            router.Add("/AAA/auth/user/loginReconnect", r => Reconnect(store, r), false);
            router.Add("/AAA/auth/user/userLoginOut", r => Logout(store, r), false);
            router.Add("/AAA/auth/user/changePassword", r => ChangePassword(store, r));
            router.Add("/AAA/auth/user/getPasswordRegex", r => Reply.Ok("data", new JObject { ["propertiesvalue"] = store.Area("auth")["passwordRule"] }));
            router.Add("/AAA/xEye/user/getuserSweepTheYard.do", r => NewQrCode(store), false);
            router.Add("/AAA/xEye/user/sweepLoginInfoNew.do", r => QrLogin(store, r), false);
            router.Add("/AAA/xEye/user/repeatSweepLoginInfo.do", r => QrLogin(store, r), false);
            router.Add("/AAA/xEye/user/pkiLogin.do", r => PkiLogin(store, r), false);
            router.Add("/AAA/auth/sms/SendSMSCode", r => SendSmsCode(store, r), false);
            router.Add("/AAA/auth/user/verificationSMSCode", r => VerifySmsCode(store, r), false);
        }

        /// <summary>
        /// Opens a session and answers the user block ("data") with the session id inside and beside it.
        /// The login it replaces in "online" moves to "lastLogin", which getMessInfo shows.
        /// </summary>
        public static Reply LoginReply(Store store, Request request, JObject user)
        {
            var userId = (string)user["Id"];
            var sessionId = store.OpenSession(userId);
            var online = store.Area("org")["online"] as JObject ?? (JObject)(store.Area("org")["online"] = new JObject());
            var lastLogin = store.Area("org")["lastLogin"] as JObject ?? (JObject)(store.Area("org")["lastLogin"] = new JObject());
            if (online[userId] != null)
            {
                lastLogin[userId] = online[userId];
            }
            online[userId] = new JObject
            {
                ["LastLoginIp"] = request.RemoteIp,
                ["LastLoginTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                ["LastOnlineSeconds"] = 0
            };
            var data = (JObject)user.DeepClone();
            data.Remove("Password");
            data.Remove("PkiCertId");
            data["SessionId"] = sessionId;
            var json = new JObject { ["retCode"] = "000", ["msg"] = "登录成功", ["SessionId"] = sessionId, ["data"] = data };
            return Reply.Json(json);
        }

        private static JObject User(Store store, string loginName)
        {
            return store.Find("auth", "users", "LoginName", loginName);
        }

        private static Reply PasswordLogin(Store store, Request request)
        {
            var user = User(store, request.Get("LoginName"));
            if (user == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            if ((string)user["Password"] != request.Get("Password"))
            {
                return Reply.Envelope("003", "密码错误");
            }
            return LoginReply(store, request, user);
        }

        /// <summary>
        /// GET ?userId=..&amp;sessionId=..: replaces a live session of that user with a new one (in "data").
        /// </summary>
        private static Reply Reconnect(Store store, Request request)
        {
            var userId = request.Get("userId");
            var old = request.Get("sessionId");
            if (userId == null || store.SessionUser(old) != userId)
            {
                return Reply.Envelope("005", "会话已过期，请重新登录");
            }
            store.CloseSession(old);
            return Reply.Ok("data", store.OpenSession(userId));
        }

        /// <summary>
        /// {"Userid","Terminalid","SessionId"}: forgets the session and records how long it lasted.
        /// </summary>
        private static Reply Logout(Store store, Request request)
        {
            var sessionId = request.Get("SessionId");
            var userId = store.SessionUser(sessionId);
            store.CloseSession(sessionId);
            var online = store.Area("org")["online"]?[userId ?? ""] as JObject;
            if (online != null)
            {
                CountOnline(online);
            }
            return Reply.Ok();
        }

        /// <summary>
        /// Sets LastOnlineSeconds to the seconds since LastLoginTime (as LoginReply writes it).
        /// </summary>
        private static void CountOnline(JObject online)
        {
            DateTime since;
            if (DateTime.TryParseExact((string)online["LastLoginTime"], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out since))
            {
                online["LastOnlineSeconds"] = Math.Round((DateTime.Now - since).TotalSeconds);
            }
        }

        /// <summary>
        /// {"LoginName","OldPassword","NewPassword"} (the session's user without a LoginName): the old password
        /// must match and the new one follow passwordRule; "002" for an unknown login name.
        /// </summary>
        private static Reply ChangePassword(Store store, Request request)
        {
            var loginName = request.Get("LoginName");
            var user = loginName == null ? store.Find("auth", "users", "Id", request.UserId) : User(store, loginName);
            if (user == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            if ((string)user["Password"] != request.Get("OldPassword"))
            {
                return Reply.Envelope("003", "原密码错误");
            }
            var newPassword = request.Get("NewPassword") ?? "";
            if (!Regex.IsMatch(newPassword, (string)store.Area("auth")["passwordRule"]))
            {
                return Reply.Envelope("002", "新密码不符合密码规则");
            }
            user["Password"] = newPassword;
            return Reply.Ok();
        }

        /// <summary>
        /// A new QR code: the body is the text the code carries (its uuid), waiting in "qrCodes" for a phone
        /// to scan it (the scanning phone sets qrCodes[uuid].UserId).
        /// </summary>
        private static Reply NewQrCode(Store store)
        {
            var uuid = Guid.NewGuid().ToString("N");
            var codes = store.Area("auth")["qrCodes"] as JObject ?? (JObject)(store.Area("auth")["qrCodes"] = new JObject());
            codes[uuid] = new JObject { ["UserId"] = null };
            return Reply.Text(uuid);
        }

        /// <summary>
        /// {"uuid"[,"policeNumber"]}: "001" until scanned, then logs in the phone's user once; "003" for an
        /// unknown code or a police number that is not the scanning user's.
        /// </summary>
        private static Reply QrLogin(Store store, Request request)
        {
            var uuid = request.Get("uuid") ?? "";
            var codes = store.Area("auth")["qrCodes"] as JObject;
            var code = codes?[uuid] as JObject;
            if (code == null)
            {
                return Reply.Envelope("003", "二维码无效或已过期");
            }
            var user = store.Find("auth", "users", "Id", (string)code["UserId"]);
            if (user == null)
            {
                return Reply.Envelope("001", "等待扫码");
            }
            var policeNumber = request.Get("policeNumber");
            if (policeNumber != null && policeNumber != (string)user["PoliceNo"])
            {
                return Reply.Envelope("003", "警号与扫码用户不符");
            }
            codes.Remove(uuid);
            return LoginReply(store, request, user);
        }

        /// <summary>
        /// Three steps on one path: an empty body gets an "original" to sign; {"original","certId"} gets
        /// "signedData" for the user holding that certificate; {"signedData"} logs that user in.
        /// </summary>
        private static Reply PkiLogin(Store store, Request request)
        {
            var pki = store.Area("auth")["pki"] as JObject ?? (JObject)(store.Area("auth")["pki"] = new JObject());
            var signed = request.Get("signedData");
            if (signed != null)
            {
                var user = store.Find("auth", "users", "Id", (string)pki[signed]);
                if (user == null)
                {
                    return Reply.Envelope("003", "签名数据无效");
                }
                pki.Remove(signed);
                return LoginReply(store, request, user);
            }
            var original = request.Get("original");
            if (original != null)
            {
                var user = store.Find("auth", "users", "PkiCertId", request.Get("certId"));
                if (user == null || pki[original] == null || pki[original].Type != JTokenType.Boolean)
                {
                    return Reply.Envelope("003", "证书或原文无效");
                }
                pki.Remove(original);
                signed = Guid.NewGuid().ToString("N");
                pki[signed] = (string)user["Id"];
                return Reply.Ok("signedData", signed);
            }
            original = Guid.NewGuid().ToString("N");
            pki[original] = true;
            return Reply.Ok("original", original);
        }

        /// <summary>
        /// {"LoginName"}: makes a six-digit code for the user's telephone (kept in "smsCodes").
        /// </summary>
        private static Reply SendSmsCode(Store store, Request request)
        {
            var user = User(store, request.Get("LoginName"));
            if (user == null)
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var codes = store.Area("auth")["smsCodes"] as JObject ?? (JObject)(store.Area("auth")["smsCodes"] = new JObject());
            codes[(string)user["LoginName"]] = Codes.Next(0, 1000000).ToString("D6");
            var phone = (string)user["Telephone"] ?? "";
            return Reply.Envelope("000", "验证码已发送至" + (phone.Length > 4 ? phone.Substring(phone.Length - 4) : phone));
        }

        /// <summary>
        /// {"LoginName","Code"}: "000" once for the code last sent, else "003".
        /// </summary>
        private static Reply VerifySmsCode(Store store, Request request)
        {
            var codes = store.Area("auth")["smsCodes"] as JObject;
            var loginName = request.Get("LoginName") ?? "";
            var code = (string)codes?[loginName];
            if (code == null || code != request.Get("Code"))
            {
                return Reply.Envelope("003", "验证码错误");
            }
            codes.Remove(loginName);
            return Reply.Ok();
        }
    }
}
