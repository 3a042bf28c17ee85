// Stand-in for the 3A server's interrogation-trace endpoints ("mdev") that ChannelResultService calls
// (police stations, persons brought in, cameras they passed). Data: area "mdev" (stations, personnel, traces),
// users from area "auth".
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Police stations the user's org may see, their persons and the persons' camera traces; all behind a session.
    /// </summary>
    public class PoliceStationHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the mdev paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/mdev/getUserOrgPermissions.do", r => Stations(store, r));
            router.Add("/AAA/xEye/mdev/getUserDeviceZdry.do", r => Personnel(store, r));
            router.Add("/AAA/xEye/mdev/getUserDeviceTrace.do", r => Traces(store, r));
        }

        private static Reply ListReply(IEnumerable<JObject> items)
        {
            return Reply.Ok("List", new JArray(items));
        }

        /// <summary>
        /// The stations of the user's org and the orgs below it (org codes extend their parent's), or null
        /// for an unknown user.
        /// </summary>
        private static List<JObject> VisibleStations(Store store, string userId)
        {
            var user = store.Find("auth", "users", "Id", userId);
            if (user == null)
            {
                return null;
            }
            var org = (string)user["InstitutionId"] ?? "";
            return ((JArray)store.Area("mdev")["stations"]).OfType<JObject>()
                .Where(s => ((string)s["OrgId"] ?? "").StartsWith(org, StringComparison.Ordinal)).ToList();
        }

        /// <summary>
        /// True when the time field of item lies between the request's fDate and tDate (each bound optional).
        /// </summary>
        private static bool InRange(Request request, JObject item, string field)
        {
            var time = (string)item[field];
            var from = request.Get("fDate");
            var to = request.Get("tDate");
            return (string.IsNullOrEmpty(from) || string.CompareOrdinal(time, from) >= 0)
                && (string.IsNullOrEmpty(to) || string.CompareOrdinal(time, to) <= 0);
        }

        /// <summary>
        /// {"userId"}: "List", the stations the user may see; "002" for an unknown user.
        /// </summary>
        private static Reply Stations(Store store, Request request)
        {
            var stations = VisibleStations(store, request.Get("userId"));
            return stations == null ? Reply.Envelope("002", "用户不存在") : ListReply(stations);
        }

        /// <summary>
        /// {"userId","policeStationId","fDate","tDate"}: "List", the persons brought into that station in the
        /// time span; "002" when the user may not see the station.
        /// </summary>
        private static Reply Personnel(Store store, Request request)
        {
            var stationId = request.Get("policeStationId");
            if (VisibleStations(store, request.Get("userId"))?.Any(s => (string)s["Id"] == stationId) != true)
            {
                return Reply.Envelope("002", "无权查看该派出所");
            }
            return ListReply(((JArray)store.Area("mdev")["personnel"]).OfType<JObject>()
                .Where(p => (string)p["StationId"] == stationId && InRange(request, p, "InTime")));
        }

        /// <summary>
        /// {"userId","policeStationId","personnelId","fDate","tDate"}: "List", the cameras the person passed
        /// in the time span, in time order; "002" when the person is not of a station the user may see.
        /// </summary>
        private static Reply Traces(Store store, Request request)
        {
            var stationId = request.Get("policeStationId");
            var person = store.Find("mdev", "personnel", "Id", request.Get("personnelId"));
            if (person == null || (string)person["StationId"] != stationId
                || VisibleStations(store, request.Get("userId"))?.Any(s => (string)s["Id"] == stationId) != true)
            {
                return Reply.Envelope("002", "人员不存在");
            }
            return ListReply(((JArray)store.Area("mdev")["traces"]).OfType<JObject>()
                .Where(t => (string)t["PersonnelId"] == (string)person["Id"] && InRange(request, t, "PassTime"))
                .OrderBy(t => (string)t["PassTime"], StringComparer.Ordinal));
        }
    }
}
