// Stand-in for the 3A server's generic table endpoint (common/commonAction.do) that
// CommonActionServerContext.CommonAction, CommonServerContext.GetModelById/GetModelList,
// PatrolServerContext.UpdatePatrolGroup and PtzPresetServerContext.SetPtzPreset call.
// Its tables are the rows of areas "wall", "patrol" and "preset".
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Insert, update, delete and query of a table by its id; behind a session.
    /// </summary>
    public class CommonActionHandlers : IHandlerSet
    {
        /// <summary>
        /// Table id (the client's table enum position) to the area and array that hold its rows.
        /// </summary>
        private static readonly Dictionary<string, string[]> Tables = new Dictionary<string, string[]>
        {
            ["2"] = new[] { "wall", "screens" },
            ["3"] = new[] { "wall", "splitScreens" },
            ["4"] = new[] { "wall", "decoders" },
            ["5"] = new[] { "wall", "decoderChannels" },
            ["6"] = new[] { "wall", "plans" },
            ["7"] = new[] { "wall", "planCameras" },
            ["8"] = new[] { "patrol", "groups" },
            ["9"] = new[] { "patrol", "cameras" },
            ["12"] = new[] { "preset", "presets" }
        };

        /// <summary>
        /// Fields that steer the request and are not stored.
        /// </summary>
        private static readonly string[] Control = { "tableid", "action", "modelid", "ids" };

        /// <summary>
        /// Registers the common path.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/common/commonAction.do", r => CommonAction(store, r));
        }

        /// <summary>
        /// A row with a UserId belongs to that user only.
        /// </summary>
        private static bool Owns(JObject row, string userId)
        {
            var owner = Rows.Field(row, "UserId");
            return owner == null || owner == userId;
        }

        /// <summary>
        /// {"tableid","action","userid", fields...}: action getbyid ("modelid" or "Id") and getlist
        /// (the other fields filter) answer "Info" the row(s); add, update (by "modelid" or "Id") and
        /// deletebyids ("ids", comma separated) change the table. "002" for an unknown table, user or
        /// row, "001" for an unknown action.
        /// </summary>
        private static Reply CommonAction(Store store, Request request)
        {
            string[] table;
            var userId = request.Get("userid");
            if (!Tables.TryGetValue(request.Get("tableid") ?? "", out table))
            {
                return Reply.Envelope("002", "表不存在");
            }
            if (!Rows.IsUser(store, userId))
            {
                return Reply.Envelope("002", "用户不存在");
            }
            var rows = Rows.Table(store, table[0], table[1]);
            var id = request.Get("modelid") ?? request.Get("Id");
            var row = rows.OfType<JObject>().FirstOrDefault(r => id != null && Rows.Field(r, "Id") == id && Owns(r, userId));
            var fields = Rows.Body(request, Control);
            switch ((request.Get("action") ?? "").ToLowerInvariant())
            {
                case "getbyid":
                    return row == null ? Reply.Envelope("002", "记录不存在") : Reply.Ok("Info", row);
                case "getlist":
                    var filter = Rows.Body(request, Control.Concat(new[] { "userid" }).ToArray());
                    var list = rows.OfType<JObject>().Where(r => Owns(r, userId)
                        && filter.Properties().All(p => Rows.Field(r, p.Name) == Rows.Field(filter, p.Name)));
                    return Reply.Ok("Info", new JArray(list));
                case "add":
                    Rows.EnsureId(fields);
                    rows.Add(fields);
                    return Reply.Ok("Info", fields);
                case "update":
                    if (row == null)
                    {
                        return Reply.Envelope("002", "记录不存在");
                    }
                    Rows.Merge(row, fields, "Id");
                    return Reply.Ok("Info", row);
                case "deletebyids":
                    var ids = (request.Get("ids") ?? id ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    var gone = rows.OfType<JObject>().Where(r => ids.Contains(Rows.Field(r, "Id")) && Owns(r, userId)).ToList();
                    if (gone.Count == 0)
                    {
                        return Reply.Envelope("002", "记录不存在");
                    }
                    gone.ForEach(r => r.Remove());
                    return Reply.Ok("Info", new JObject { ["count"] = gone.Count });
                default:
                    return Reply.Envelope("001", "未知操作");
            }
        }
    }
}
