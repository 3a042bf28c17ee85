// Stand-in for the counter-terrorism server (ClientConfig Server_37, /616pd/api/...) that ChannelServerContext
// calls: tenancy (租住) records and the category tree whose groups hold cameras. Data: area "counterTerrorism"
// (categories: {ID, Pid, Name, Type ("0" folder, "1" equipment group, "2" supervised group), cameraIds};
// rents: {id, ...}), cameras from area "camera".
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// Tenancy records and categories; this server has no session. Replies are {"retCode","msg","data"}: "000"
    /// done, "001" a body without the needed fields, "002" an unknown record, category or parent.
    /// </summary>
    public class CounterTerrorismHandlers : IHandlerSet
    {
        private const string Prefix = "/616pd/api/";

        /// <summary>
        /// Registers the tenancy and category paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add(Prefix + "rent/saveRentV1", r => SaveRent(store, r), false);
            router.Add(Prefix + "rent/deleteRent", r => WithRent(store, r, rent =>
            {
                rent.Remove();
                return Reply.Ok();
            }), false);
            router.Add(Prefix + "rent/getRentInfo", r => WithRent(store, r, rent => Reply.Ok("data", rent)), false);
            router.Add(Prefix + "category/getCategoryTree", r => Reply.Ok("data", Children(store, "0", true)), false);
            router.Add(Prefix + "category/saveCategory", r => SaveCategory(store, r), false);
            router.Add(Prefix + "category/delCategory", r => DeleteCategory(store, r), false);
            router.Add(Prefix + "rent/getCustGroup", r => Reply.Ok("data", Children(store, r.Get("pid"), false)), false);
            router.Add(Prefix + "rent/getGroupCamera", r => GroupCameras(store, r), false);
        }

        private static IEnumerable<JObject> Categories(Store store)
        {
            return Rows.All(store, "counterTerrorism", "categories");
        }

        private static JObject Category(Store store, string id)
        {
            return Rows.Find(store, "counterTerrorism", "categories", "ID", id);
        }

        private static Reply Unknown(string what)
        {
            return Reply.Envelope("002", what + "不存在");
        }

        /// <summary>
        /// The categories under pid as CounterTerrorismInfo nodes ({ID, Pid, Name, Type}); with deep, each with
        /// its own "children".
        /// </summary>
        private static JArray Children(Store store, string pid, bool deep)
        {
            return new JArray(Categories(store).Where(c => (string)c["Pid"] == pid).Select(c =>
            {
                var node = new JObject { ["ID"] = c["ID"], ["Pid"] = c["Pid"], ["Name"] = c["Name"], ["Type"] = c["Type"] };
                if (deep)
                {
                    node["children"] = Children(store, (string)c["ID"], true);
                }
                return node;
            }));
        }

        private static Reply WithRent(Store store, Request request, Func<JObject, Reply> answer)
        {
            var rent = Rows.Find(store, "counterTerrorism", "rents", "id", request.Get("id"));
            return rent == null ? Unknown("租住信息") : answer(rent);
        }

        /// <summary>
        /// A tenancy record (JSON object): replaces the record of its "id", or is kept with a new id; "data" the id.
        /// </summary>
        private static Reply SaveRent(Store store, Request request)
        {
            if (request.Json == null)
            {
                return Reply.Envelope("001", "参数错误");
            }
            var rent = (JObject)request.Json.DeepClone();
            var old = Rows.Find(store, "counterTerrorism", "rents", "id", request.Get("id"));
            if (old != null)
            {
                old.Replace(rent);
            }
            else
            {
                rent["id"] = "rent-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                Rows.Table(store, "counterTerrorism", "rents").Add(rent);
            }
            return Reply.Ok("data", rent["id"]);
        }

        /// <summary>
        /// {"ID","Pid","Name","Type"}: renames and retypes the category ID, or without ID adds one under Pid ("0":
        /// the top); "data" the category.
        /// </summary>
        private static Reply SaveCategory(Store store, Request request)
        {
            var name = request.Get("Name");
            if (string.IsNullOrWhiteSpace(name))
            {
                return Reply.Envelope("001", "名称不能为空");
            }
            var id = request.Get("ID");
            var category = Category(store, id);
            if (!string.IsNullOrEmpty(id) && category == null)
            {
                return Unknown("类目");
            }
            if (category == null)
            {
                var pid = request.Get("Pid") ?? "0";
                if (pid != "0" && Category(store, pid) == null)
                {
                    return Unknown("上级类目");
                }
                category = new JObject { ["ID"] = "ct-" + Guid.NewGuid().ToString("N").Substring(0, 8), ["Pid"] = pid, ["cameraIds"] = new JArray() };
                Rows.Table(store, "counterTerrorism", "categories").Add(category);
            }
            category["Name"] = name;
            category["Type"] = request.Get("Type") ?? "0";
            return Reply.Ok("data", new JObject { ["ID"] = category["ID"], ["Pid"] = category["Pid"], ["Name"] = category["Name"], ["Type"] = category["Type"] });
        }

        /// <summary>
        /// {"id"}: removes the category and everything below it.
        /// </summary>
        private static Reply DeleteCategory(Store store, Request request)
        {
            var category = Category(store, request.Get("id"));
            if (category == null)
            {
                return Unknown("类目");
            }
            Rows.Subtree(Categories(store), category).ForEach(c => c.Remove());
            return Reply.Ok();
        }

        /// <summary>
        /// {"id"}: "data", the cameras of that group as the 3A JSON sends them (XHCameraInfo).
        /// </summary>
        private static Reply GroupCameras(Store store, Request request)
        {
            var category = Category(store, request.Get("id"));
            if (category == null)
            {
                return Unknown("分组");
            }
            return Reply.Ok("data", new JArray(category["cameraIds"].Select(id => CameraData.Json(store, CameraData.Camera(store, (string)id)))));
        }
    }
}
