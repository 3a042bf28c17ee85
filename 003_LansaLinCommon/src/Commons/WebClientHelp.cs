using System.Net;

namespace LansaLin.Commons
{
    /// <summary>
    /// Puts the session of the logged-in user on the requests to the 3A server.
    /// </summary>
    public static class WebClientHelp
    {
        /// <summary>
        /// The session id that the login returned; the host sets it after login and clears it at logout.
        /// </summary>
        public static string SessionId { get; set; }

        /// <summary>
        /// Sends the session as the JSESSIONID cookie.
        /// </summary>
        public static void HeaderLoadSession(WebClient client)
        {
            if (!string.IsNullOrEmpty(SessionId))
            {
                client.Headers[HttpRequestHeader.Cookie] = "JSESSIONID=" + SessionId;
            }
        }

        /// <summary>
        /// Sends the session as the JSESSIONID cookie.
        /// </summary>
        public static void HeaderLoadSession(HttpWebRequest request)
        {
            if (!string.IsNullOrEmpty(SessionId))
            {
                request.Headers[HttpRequestHeader.Cookie] = "JSESSIONID=" + SessionId;
            }
        }
    }
}
