// Stand-in for the platform's servers: row helpers shared by the patrol, video-wall, preset and
// common-table endpoints (their rows are read and written with field names matched without case).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Tables (JSON arrays of an area) and their rows, with field names matched without case.
    /// </summary>
    public static class Rows
    {
        /// <summary>
        /// The array of an area; an absent one is created empty.
        /// </summary>
        public static JArray Table(Store store, string area, string name)
        {
            var table = store.Area(area)[name] as JArray;
            if (table == null)
            {
                store.Area(area)[name] = table = new JArray();
            }
            return table;
        }

        /// <summary>
        /// The rows of a table.
        /// </summary>
        public static IEnumerable<JObject> All(Store store, string area, string name)
        {
            return Table(store, area, name).OfType<JObject>();
        }

        /// <summary>
        /// A field of a row as text (name matched without case), or null.
        /// </summary>
        public static string Field(JObject row, string name)
        {
            var token = row.GetValue(name, StringComparison.OrdinalIgnoreCase);
            return token == null || token.Type == JTokenType.Null ? null : token.Type == JTokenType.String ? (string)token : token.ToString();
        }

        /// <summary>
        /// The first row whose field equals value, or null.
        /// </summary>
        public static JObject Find(Store store, string area, string name, string field, string value)
        {
            return value == null ? null : All(store, area, name).FirstOrDefault(r => Field(r, field) == value);
        }

        /// <summary>
        /// Sets a field, replacing one whose name differs only in case.
        /// </summary>
        public static void Set(JObject row, string name, JToken value)
        {
            var old = row.Properties().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            if (old != null)
            {
                old.Value = value;
            }
            else
            {
                row[name] = value;
            }
        }

        /// <summary>
        /// Copies the non-null fields of changes onto row, except the skipped names.
        /// </summary>
        public static void Merge(JObject row, JObject changes, params string[] skip)
        {
            foreach (var property in changes.Properties())
            {
                if (property.Value.Type != JTokenType.Null && !skip.Contains(property.Name, StringComparer.OrdinalIgnoreCase))
                {
                    Set(row, property.Name, property.Value.DeepClone());
                }
            }
        }

        /// <summary>
        /// The row's id (field "Id" without case); a row without one gets a new id.
        /// </summary>
        public static string EnsureId(JObject row)
        {
            var id = Field(row, "Id");
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString("N");
                Set(row, "Id", id);
            }
            return id;
        }

        /// <summary>
        /// The row and every row below it (a child's "Pid" is its parent's "Id", names matched without case).
        /// </summary>
        public static List<JObject> Subtree(IEnumerable<JObject> rows, JObject root)
        {
            var result = new List<JObject> { root };
            for (int i = 0; i < result.Count; i++)
            {
                result.AddRange(rows.Where(r => Field(r, "Pid") == Field(result[i], "Id")));
            }
            return result;
        }

        /// <summary>
        /// The next number (1 first) of a counter kept in an area, as text.
        /// </summary>
        public static string NextId(Store store, string area, string counter)
        {
            var next = (long?)store.Area(area)[counter] ?? 1;
            store.Area(area)[counter] = next + 1;
            return next.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the id is a user of the 3A store.
        /// </summary>
        public static bool IsUser(Store store, string userId)
        {
            return Find(store, "auth", "users", "Id", userId) != null;
        }

        /// <summary>
        /// A request field that holds an array (name matched without case), or an empty array.
        /// </summary>
        public static JArray Array(Request request, string name)
        {
            return request.Json?.GetValue(name, StringComparison.OrdinalIgnoreCase) as JArray ?? new JArray();
        }

        /// <summary>
        /// The request body without the named fields (a copy).
        /// </summary>
        public static JObject Body(Request request, params string[] skip)
        {
            var body = (JObject)(request.Json?.DeepClone() ?? new JObject());
            foreach (var property in body.Properties().Where(p => skip.Contains(p.Name, StringComparer.OrdinalIgnoreCase)).ToList())
            {
                property.Remove();
            }
            return body;
        }
    }
}
