// Stand-in for the 3A server's war-room (作战室) endpoints that ChannelServerContext calls (a user's rooms, a
// room, its members, the cameras a member shares there), the rename of a wall's virtual camera and the
// failure kinds of the equipment-failure dictionary. Data: area "rooms" (rooms: {roomId, name, creator,
// userIds, shares: [{userId, cameraIds}]}; failureTypes: {Kind, Code, dicname}), users from area "auth",
// cameras from area "camera" (virtual cameras are those of mdev_type 98).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace PlatformServer.Handlers
{
    /// <summary>
    /// War rooms and what their members share; all behind a session. Replies are the 3A envelope: "001" for a
    /// missing name, "002" for an unknown room, member or virtual camera.
    /// </summary>
    public class RoomHandlers : IHandlerSet
    {
        private const string Prefix = "/AAA/xEye/";

        /// <summary>
        /// Registers the room, virtual-camera and failure-kind paths.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add(Prefix + "room/getUserRoomInfo.do", r => Reply.Ok("roomList", new JArray(Rows.All(store, "rooms", "rooms")
                .Where(room => room["userIds"].Any(u => (string)u == CameraData.UserId(r)))
                .Select(room => new JObject { ["roomId"] = room["roomId"], ["name"] = room["name"], ["creator"] = room["creator"] }))));
            router.Add(Prefix + "room/getRoomInfo.do", r => WithRoom(store, r, room => Reply.Ok("room", room)));
            router.Add(Prefix + "room/getRoomUserInfo.do", r => WithRoom(store, r, room => Reply.Ok("userList", new JArray(room["userIds"]
                .Select(id => store.Find("auth", "users", "Id", (string)id))
                .Select(u => new JObject { ["userId"] = u["Id"], ["loginName"] = u["LoginName"], ["nickName"] = u["NickName"] })))));
            router.Add(Prefix + "room/getUserSharedCameraInfo.do", r => WithRoom(store, r, room => SharedCameras(store, r, room)));
            router.Add(Prefix + "channel/updateVirCameraInfo.do", r => RenameVirtual(store, r));
            router.Add(Prefix + "infodictionary/getInfoDictionaryFail.do", r => FailureKinds(store, r));
        }

        private static Reply WithRoom(Store store, Request request, Func<JObject, Reply> answer)
        {
            var room = Rows.Find(store, "rooms", "rooms", "roomId", request.Get("roomId"));
            return room == null ? Reply.Envelope("002", "作战室不存在") : answer(room);
        }

        /// <summary>
        /// {"roomId","userid"}: "cameraList", the cameras that member shares in the room; "002" when he is not one.
        /// </summary>
        private static Reply SharedCameras(Store store, Request request, JObject room)
        {
            var userId = CameraData.UserId(request);
            if (!room["userIds"].Any(u => (string)u == userId))
            {
                return Reply.Envelope("002", "用户不在作战室");
            }
            var ids = room["shares"].Where(s => (string)s["userId"] == userId).SelectMany(s => s["cameraIds"]);
            return Reply.Ok("cameraList", new JArray(ids.Select(id => CameraData.Json(store, CameraData.Camera(store, (string)id)))));
        }

        /// <summary>
        /// {"virCameraid","virName"} (MatrixVirtualCameraModel): renames the virtual camera (a camera of
        /// mdev_type 98).
        /// </summary>
        private static Reply RenameVirtual(Store store, Request request)
        {
            var name = request.Get("virName");
            if (string.IsNullOrWhiteSpace(name))
            {
                return Reply.Envelope("001", "名称不能为空");
            }
            var camera = CameraData.Camera(store, request.Get("virCameraid"));
            if (camera == null || (string)camera["mdev_type"] != "98")
            {
                return Reply.Envelope("002", "虚拟镜头不存在");
            }
            camera["cameraName"] = name;
            return Reply.Ok();
        }

        /// <summary>
        /// {"KIND":"kind1,kind2"}: "infodictionaryList", the entries of those kinds ({Kind, Code, dicname}, as
        /// EquimentFailureViewModel reads them).
        /// </summary>
        private static Reply FailureKinds(Store store, Request request)
        {
            var kinds = (request.Get("KIND") ?? "").Split(',').Select(k => k.Trim()).ToList();
            return Reply.Ok("infodictionaryList", new JArray(Rows.All(store, "rooms", "failureTypes").Where(t => kinds.Contains((string)t["Kind"]))));
        }
    }
}
