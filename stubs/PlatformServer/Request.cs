// Stand-in for the platform's servers (3A and the servers ClientConfig points at): a request as handlers read it.
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The parts of an HTTP request that handlers read: path, query, body (as JSON when it is an object) and session.
    /// </summary>
    public class Request
    {
        /// <summary>
        /// Reads the request; the body is taken as UTF-8.
        /// </summary>
        public Request(HttpListenerContext context)
        {
            var raw = context.Request.RawUrl;
            Path = Router.Normalize(raw);
            int query = raw.IndexOf('?');
            Query = ParseQuery(query >= 0 ? raw.Substring(query + 1) : "");
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                Body = reader.ReadToEnd();
            }
            var text = Body.Trim();
            if (text.StartsWith("{"))
            {
                try
                {
                    Json = JObject.Parse(text);
                }
                catch (Newtonsoft.Json.JsonReaderException)
                {
                    // Not JSON, such as the unquoted {code:A7} that the platform reads as written.
                }
            }
            RemoteIp = context.Request.RemoteEndPoint?.Address.ToString();
            SessionId = ReadCookie(context.Request.Headers["Cookie"], "JSESSIONID");
            Authorization = context.Request.Headers["Authorization"];
        }

        /// <summary>
        /// Path with repeated slashes collapsed, without the query.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Query-string parameters.
        /// </summary>
        public NameValueCollection Query { get; private set; }

        /// <summary>
        /// The raw body.
        /// </summary>
        public string Body { get; private set; }

        /// <summary>
        /// The body as a JSON object, or null when it is not one (or is not valid JSON).
        /// </summary>
        public JObject Json { get; private set; }

        /// <summary>
        /// The caller's address.
        /// </summary>
        public string RemoteIp { get; private set; }

        /// <summary>
        /// The JSESSIONID cookie, or null.
        /// </summary>
        public string SessionId { get; private set; }

        /// <summary>
        /// The Authorization header ("bearer token"), or null.
        /// </summary>
        public string Authorization { get; private set; }

        /// <summary>
        /// The user of the session, or null without a known session.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// A body field (name matched without case) or else a query parameter, as a string; null when absent.
        /// </summary>
        public string Get(string name)
        {
            var token = Json?.GetValue(name, System.StringComparison.OrdinalIgnoreCase);
            if (token != null && token.Type != JTokenType.Null)
            {
                return token.Type == JTokenType.String ? (string)token : token.ToString();
            }
            return Query[name];
        }

        /// <summary>
        /// Splits "a=1&amp;b=2" (without System.Web: under Mono, HttpUtility swaps the process's
        /// configuration system for the web one, and AppSettings then reads empty).
        /// </summary>
        private static NameValueCollection ParseQuery(string query)
        {
            var result = new NameValueCollection(System.StringComparer.OrdinalIgnoreCase);
            foreach (var part in query.Split(new[] { '&' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = part.Split(new[] { '=' }, 2);
                result.Add(System.Uri.UnescapeDataString(pair[0].Replace('+', ' ')), pair.Length > 1 ? System.Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : "");
            }
            return result;
        }

        private static string ReadCookie(string header, string name)
        {
            if (string.IsNullOrEmpty(header))
            {
                return null;
            }
            foreach (var part in header.Split(';'))
            {
                var pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim() == name)
                {
                    return pair[1].Trim();
                }
            }
            return null;
        }
    }
}
