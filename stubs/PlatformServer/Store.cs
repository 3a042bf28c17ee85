// Stand-in for the platform's servers (3A and the servers ClientConfig points at): the in-memory data and sessions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// The data file loaded into memory (one top-level key per area) plus the open sessions.
    /// The router locks the store around each handler.
    /// </summary>
    public class Store
    {
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();

        /// <summary>
        /// data/platform.json beside this assembly.
        /// </summary>
        public static string DefaultDataFile
        {
            get
            {
                var dir = Path.GetDirectoryName(new Uri(typeof(Store).Assembly.CodeBase).LocalPath);
                return Path.Combine(dir, "data", "platform.json");
            }
        }

        /// <summary>
        /// All data, one top-level key per area.
        /// </summary>
        public JObject Data { get; private set; }

        /// <summary>
        /// The server's own port (addresses it hands out point back at it).
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Reads the data file.
        /// </summary>
        public static Store Load(string dataFile, int port)
        {
            var data = JObject.Parse(File.ReadAllText(dataFile));
            // Areas may keep their seed in a file of their own beside the main one (data/<area>.json).
            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(dataFile)), "*.json"))
            {
                if (!string.Equals(Path.GetFullPath(file), Path.GetFullPath(dataFile), StringComparison.Ordinal))
                {
                    data.Merge(JObject.Parse(File.ReadAllText(file)));
                }
            }
            return new Store { Data = data, Port = port };
        }

        /// <summary>
        /// One area's data; an absent area is created empty.
        /// </summary>
        public JObject Area(string name)
        {
            var area = Data[name] as JObject;
            if (area == null)
            {
                Data[name] = area = new JObject();
            }
            return area;
        }

        /// <summary>
        /// The object of an array in an area whose field equals value (as text), or null.
        /// </summary>
        public JObject Find(string area, string array, string field, string value)
        {
            var items = Area(area)[array] as JArray;
            return items?.OfType<JObject>().FirstOrDefault(o => value != null && (string)o[field] == value);
        }

        /// <summary>
        /// Opens a session for a user and returns its id.
        /// </summary>
        public string OpenSession(string userId)
        {
            var id = Guid.NewGuid().ToString("N").ToUpperInvariant();
            _sessions[id] = userId;
            return id;
        }

        /// <summary>
        /// The user of a session, or null when the session is unknown.
        /// </summary>
        public string SessionUser(string sessionId)
        {
            string userId;
            return sessionId != null && _sessions.TryGetValue(sessionId, out userId) ? userId : null;
        }

        /// <summary>
        /// How many sessions a user has open.
        /// </summary>
        public int SessionCount(string userId)
        {
            return _sessions.Values.Count(u => u == userId);
        }

        /// <summary>
        /// Forgets a session (logout, expiry).
        /// </summary>
        public void CloseSession(string sessionId)
        {
            if (sessionId != null)
            {
                _sessions.Remove(sessionId);
            }
        }
    }
}
