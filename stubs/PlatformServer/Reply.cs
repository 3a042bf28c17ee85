// Stand-in for the platform's servers (3A and the servers ClientConfig points at): a reply and the 3A envelope.
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Status, content type and body of an answer.
    /// </summary>
    public class Reply
    {
        /// <summary>
        /// HTTP status (200 unless set).
        /// </summary>
        public int Status { get; set; } = 200;

        /// <summary>
        /// Content type of the body.
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// The body bytes.
        /// </summary>
        public byte[] Body { get; set; }

        /// <summary>
        /// A JSON body.
        /// </summary>
        public static Reply Json(JToken json)
        {
            return Text(json.ToString(Formatting.None), "application/json;charset=utf-8");
        }

        /// <summary>
        /// A UTF-8 text body.
        /// </summary>
        public static Reply Text(string text, string contentType = "text/plain;charset=utf-8")
        {
            return new Reply { ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };
        }

        /// <summary>
        /// The 3A envelope {"retCode":..,"msg":..} with an optional payload under key.
        /// </summary>
        public static Reply Envelope(string retCode, string msg, string key = null, JToken payload = null)
        {
            var json = new JObject { ["retCode"] = retCode, ["msg"] = msg };
            if (key != null)
            {
                json[key] = payload;
            }
            return Json(json);
        }

        /// <summary>
        /// A success envelope ("000") with an optional payload under key.
        /// </summary>
        public static Reply Ok(string key = null, JToken payload = null)
        {
            return Envelope("000", "成功", key, payload);
        }
    }
}
