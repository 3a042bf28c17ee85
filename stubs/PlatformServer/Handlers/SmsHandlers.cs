// Stand-in for the 3A server's SMS endpoint that MobilePhoneNoteService.SendMobilePhoneNote calls.
// Data: area "sms" (sent: the messages handed over, one per number).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Sends a text message to mobile numbers; behind a session.
    /// </summary>
    public class SmsHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the SMS path.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/sms/SendSMSMessage.do", r => Send(store, r));
        }

        /// <summary>
        /// {"type","message","numbers"}: records one sent message per number; "001" without a message or
        /// numbers, "002" (nothing sent) when a number is not an 11-digit mobile number.
        /// </summary>
        private static Reply Send(Store store, Request request)
        {
            var message = request.Get("message");
            var numbers = (request.Json?["numbers"] as JArray)?.Select(n => (string)n).ToList();
            if (string.IsNullOrEmpty(message) || numbers == null || numbers.Count == 0)
            {
                return Reply.Envelope("001", "参数错误");
            }
            if (numbers.Any(n => n == null || !Regex.IsMatch(n, @"^1\d{10}$")))
            {
                return Reply.Envelope("002", "手机号码格式错误");
            }
            var sent = Rows.Table(store, "sms", "sent");
            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            foreach (var number in numbers)
            {
                sent.Add(new JObject { ["number"] = number, ["type"] = request.Get("type"), ["message"] = message, ["time"] = time });
            }
            return Reply.Ok();
        }
    }
}
