using Com.Xh.XEye.Authority.Camera.Bean;
using LansaLin.Entities;
using LansaLin.Models.Entities;

namespace LansaLin.Service.Custom
{
    /// <summary>
    /// Turns the cameras and folders that the 3A server sends (JSON or protobuf) into client entities.
    /// A null camera or folder gives null.
    /// </summary>
    public static class ChannelinfoService
    {
        /// <summary>
        /// A 3A JSON camera as a client camera.
        /// </summary>
        public static Channelinfo ConvertCameraInfo(XHCameraInfo camera)
        {
            if (camera == null)
            {
                return null;
            }
            return new Channelinfo
            {
                Id = camera.id,
                Cameraid = camera.id,
                Pid = camera.pid,
                Channelcode = camera.cameraCode,
                Channelname = camera.cameraName,
                Name = camera.name ?? camera.cameraName,
                Alias = camera.aliasname,
                GB_Code = camera.GB_CODE,
                Px = camera.PX,
                Py = camera.PY,
                Address = camera.CameraAddress,
                Isptz = camera.isPTZ,
                CameraStatus = camera.camerastatus,
                Icon_Cameratype = camera.cameraType,
                Constcategoryid = camera.constcategoryid,
                cameraquality = camera.cameraquality,
                OrgId = camera.orgid,
                orgName = camera.orgName,
                DvrType = camera.dvrtype,
                PlatformId = camera.platform_id,
                mdev_type = camera.mdev_type,
                type = camera.type,
                ssequence = camera.ssequence,
                MyCustFlag = camera.myCustFlag,
                Icon_Dev_Type_Id = camera.dev_type_id,
                Icon_CameraPoliceType = camera.camerapolicetype,
                Icon_Location_Type = LocationType(camera.locationtype),
                Icon_CameraStatus = camera.camerastatus,
                Icon_Cameraquality = camera.cameraquality,
                Icon_ConstcategoryId = camera.constcategoryid
            };
        }

        /// <summary>
        /// A protobuf camera as a client camera.
        /// </summary>
        public static Channelinfo ConvertCameraInfo(CameraBean camera)
        {
            if (camera == null)
            {
                return null;
            }
            return new Channelinfo
            {
                Id = camera.Id,
                Cameraid = camera.Id,
                Channelcode = camera.CameraCode,
                Channelname = camera.CameraName,
                Name = string.IsNullOrEmpty(camera.Name) ? camera.CameraName : camera.Name,
                Alias = camera.Aliasname,
                GB_Code = camera.GBCODE,
                Px = camera.PX,
                Py = camera.PY,
                Address = camera.CameraAddress,
                Isptz = camera.IsPTZ,
                CameraStatus = camera.Camerastatus,
                Icon_Cameratype = camera.CameraType,
                Constcategoryid = camera.Constcategoryid,
                cameraquality = camera.Cameraquality,
                OrgId = camera.Orgid,
                orgName = camera.OrgName,
                DvrType = camera.Dvrtype,
                PlatformId = camera.PlatformId,
                mdev_type = camera.MdevType,
                Icon_Dev_Type_Id = camera.DevTypeId,
                Icon_CameraPoliceType = camera.Camerapolicetype,
                Icon_Location_Type = LocationType(camera.Locationtype),
                Icon_CameraStatus = camera.Camerastatus,
                Icon_Cameraquality = camera.Cameraquality,
                Icon_ConstcategoryId = camera.Constcategoryid
            };
        }

        /// <summary>
        /// The location type that the server sends as text, as a number (0 when empty or not a number).
        /// </summary>
        private static int LocationType(string locationType)
        {
            int value;
            return int.TryParse(locationType, out value) ? value : 0;
        }

        /// <summary>
        /// A camera as a camera of a video-wall plan being edited, still free to be put on a split
        /// screen.
        /// </summary>
        public static ChannelinfoExtend ConvertExtend(Channelinfo camera)
        {
            var extend = LansaLin.Tools.JsonHelper.ParentsToObject<ChannelinfoExtend>(camera);
            if (extend != null)
            {
                extend.Enable = true;
            }
            return extend;
        }

        /// <summary>
        /// A 3A JSON folder (a theme tree entry of type 1) as a client folder.
        /// </summary>
        public static Channelgroupinfo Convert(XHCameraInfo folder)
        {
            if (folder == null)
            {
                return null;
            }
            return new Channelgroupinfo
            {
                Id = folder.id,
                Parentid = folder.pid,
                Groupname = folder.name ?? folder.cameraName,
                Institutionid = folder.orgid,
                MdevType = folder.mdev_type,
                MyCustFlag = folder.myCustFlag,
                type = folder.type,
                ssequence = folder.ssequence
            };
        }

        /// <summary>
        /// A protobuf platform folder as a client folder.
        /// </summary>
        public static Channelgroupinfo Convert(PlatformBean platform)
        {
            if (platform == null)
            {
                return null;
            }
            return new Channelgroupinfo
            {
                Id = platform.Id,
                Parentid = platform.Pid,
                Groupname = platform.Name,
                Institutionid = platform.Orgid,
                Count = platform.Count,
                OnlineCount = platform.OnlineCount,
                MdevType = platform.MdevType,
                Polygon = platform.Polygon,
                ssequence = platform.Orderkey
            };
        }
    }
}
