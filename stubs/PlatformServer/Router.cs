// Stand-in for the platform's servers (3A and the servers ClientConfig points at): routing and the session check.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace PlatformServer
{
    /// <summary>
    /// Maps a normalized path to its handler; endpoints behind a session answer "005" without a known one.
    /// </summary>
    public class Router
    {
        private readonly Dictionary<string, Tuple<Handler, bool>> _routes = new Dictionary<string, Tuple<Handler, bool>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Tuple<Regex, Tuple<Handler, bool>>> _patterns = new List<Tuple<Regex, Tuple<Handler, bool>>>();
        private readonly Store _store;

        /// <summary>
        /// A router over the given store.
        /// </summary>
        public Router(Store store)
        {
            _store = store;
        }

        /// <summary>
        /// Collapses repeated slashes ("//AAA/xEye//user/x.do" gives "/AAA/xEye/user/x.do") and drops the query.
        /// </summary>
        public static string Normalize(string path)
        {
            int query = path.IndexOf('?');
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }
            return Regex.Replace("/" + path, "/{2,}", "/");
        }

        /// <summary>
        /// Registers a path; with needsSession the request must carry the JSESSIONID of a login.
        /// </summary>
        public void Add(string path, Handler handler, bool needsSession = true)
        {
            _routes[Normalize(path)] = Tuple.Create(handler, needsSession);
        }

        /// <summary>
        /// Registers every path that the pattern matches (tried after the exact paths).
        /// </summary>
        public void Add(Regex pattern, Handler handler, bool needsSession = true)
        {
            _patterns.Add(Tuple.Create(pattern, Tuple.Create(handler, needsSession)));
        }

        /// <summary>
        /// Answers one request: 404 for an unknown path, "005" for a missing session, 500 with the message on an error.
        /// </summary>
        public void Dispatch(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                var request = new Request(context);
                Tuple<Handler, bool> route;
                if (!_routes.TryGetValue(request.Path, out route))
                {
                    route = _patterns.FirstOrDefault(p => p.Item1.IsMatch(request.Path))?.Item2;
                }
                if (route == null)
                {
                    reply = Reply.Envelope("404", "no such endpoint: " + request.Path);
                    reply.Status = 404;
                }
                else
                {
                    lock (_store)
                    {
                        request.UserId = _store.SessionUser(request.SessionId);
                        reply = route.Item2 && request.UserId == null
                            ? Reply.Envelope("005", "会话已过期，请重新登录")
                            : route.Item1(request);
                    }
                }
            }
            catch (Exception ex)
            {
                reply = Reply.Envelope("500", ex.Message);
                reply.Status = 500;
            }
            try
            {
                var response = context.Response;
                response.StatusCode = reply.Status;
                response.ContentType = reply.ContentType;
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                response.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
        }
    }
}
