using System;
using System.Collections.Generic;
using System.Linq;
using LansaLin.BaseControlLibrary.CameraTree;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Models.Entities;
using LansaLin.Service;
using LansaLin.Service.Commons;
using LansaLin.Service.Custom;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Dal
{
    /// <summary>
    /// The camera trees of the current user (folders, themes, POI), camera search and details
    /// (ChannelServerContext); every request carries the user's id.
    /// </summary>
    public static class XHChannelInfoDal
    {
        /// <summary>
        /// One page of the folder (the root without an id) on the tree at url: its sub-folders and
        /// the cameras in it that match the keyword and filters (0: any).
        /// </summary>
        public static TwoGrouoInfo AsyncGetTwoGroupList(Channelgroupinfo group, int pageNo, int pageSize, string url, string keyword, int constcategoryid, int cameraquality, int cameratype)
        {
            return ChannelServerContext.GetTwoGrouoInfo(JsonHelper.SerializeObject(new
            {
                UserId = XHBase.CurrentUser?.Id,
                PlatformId = group?.Id,
                PageNo = pageNo,
                PageSize = pageSize,
                Keyword = keyword ?? "",
                ConstCategoryId = constcategoryid,
                CameraQuality = cameraquality,
                CameraType = cameratype
            }), url);
        }

        /// <summary>
        /// One page of the folder on the tree that the parameter names, with the cameras of its
        /// mobile-device type that match the keyword.
        /// </summary>
        public static TwoGrouoInfo AsyncGetTwoGroupList(Channelgroupinfo group, ChannelGroupParameter parameter, string keyword)
        {
            return ChannelServerContext.GetTwoGrouoInfo(JsonHelper.SerializeObject(new
            {
                UserId = XHBase.CurrentUser?.Id,
                PlatformId = group?.Id,
                PageNo = parameter.pageNo,
                PageSize = parameter.pageSize,
                MdevType = parameter.mdevtype,
                Keyword = keyword ?? ""
            }), parameter.url);
        }

        /// <summary>
        /// The user's themes (专题) and those shared with him, with their cameras; null when the
        /// server sends no tree.
        /// </summary>
        public static TwoGrouoInfo GetAllCustomerGroupMsg()
        {
            return ChannelServerContext.AsyncGetAllCustomerGroupMsg(JsonHelper.SerializeObject(new { userid = XHBase.CurrentUser?.Id }));
        }

        /// <summary>
        /// The theme folders alone, without their cameras (never null).
        /// </summary>
        public static TwoGrouoInfo GetAllCustomerGroupMsgOnly()
        {
            return new TwoGrouoInfo { GroupInfos = GetAllCustomerGroupMsg()?.GroupInfos ?? new List<Channelgroupinfo>() };
        }

        /// <summary>
        /// Shares the theme with the users, each with his access ("1" read, "2" read and write); the
        /// server's refusal throws PririBexServiceException.
        /// </summary>
        public static bool ShareCustomerGroup(string groupId, List<Tuple<string, string>> users)
        {
            return ChannelServerContext.AsyncShareCustomerGroup(JsonHelper.SerializeObject(new
            {
                id = groupId,
                userid = XHBase.CurrentUser?.Id,
                users = users.Select(u => new { userId = u.Item1, access = u.Item2 })
            }));
        }

        /// <summary>
        /// All POI (知识库) folders, flat, each with its parent.
        /// </summary>
        public static List<Channelgroupinfo> GetAllPoiGroupList()
        {
            return ChannelServerContext.AsyncGetPoiAllGroupInfo(new { UserId = XHBase.CurrentUser?.Id });
        }

        /// <summary>
        /// The cameras of a POI folder.
        /// </summary>
        public static List<Channelinfo> GetPoiCameras(string groupId)
        {
            var cameras = ChannelServerContext.AsyncCommonGetServerData<List<XHCameraInfo>>(new { UserId = XHBase.CurrentUser?.Id, Id = groupId }, PririBexRequestUrl.GetPoiCamerasUri);
            return cameras?.Select(ChannelinfoService.ConvertCameraInfo).ToList() ?? new List<Channelinfo>();
        }

        /// <summary>
        /// The first page of cameras on the tree at url that match the keyword and filters; searchType
        /// says what is searched (1 cameras).
        /// </summary>
        public static List<Channelinfo> SearchCameras(string url, string keyword, int constcategoryid, int cameraquality, int cameratype, int searchType)
        {
            return ChannelServerContext.GetTwoGrouoInfo(JsonHelper.SerializeObject(new
            {
                UserId = XHBase.CurrentUser?.Id,
                Keyword = keyword ?? "",
                ConstCategoryId = constcategoryid,
                CameraQuality = cameraquality,
                CameraType = cameratype,
                SearchType = searchType,
                PageNo = 1
            }), url)?.CameraInfos ?? new List<Channelinfo>();
        }

        /// <summary>
        /// The ways the server offers to show the camera tree; null when it sends none.
        /// </summary>
        public static IEnumerable<CameraTreeShowTypeContent> GetCameraTreeShowType()
        {
            return JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel<List<CameraTreeShowTypeContent>>>(ChannelServerContext.GetCameraTreeShowTypeJson(), true)?.Result;
        }

        /// <summary>
        /// The details of a camera; null when the user can't see it.
        /// </summary>
        public static XHCameraDetail AsyncGetCameraInfoById(string cameraId)
        {
            return ChannelServerContext.GetCameraDetailById(JsonHelper.SerializeObject(new { Id = cameraId, UserId = XHBase.CurrentUser?.Id }));
        }

        /// <summary>
        /// Renames a virtual (matrix) camera; false when the server refuses.
        /// </summary>
        public static bool UpdateMatrixVirtualCameraInfo(MatrixVirtualCameraModel camera)
        {
            var reply = ChannelServerContext.UpdateMatrixVirtualCameraInfo(JsonHelper.SerializeObject(camera));
            return JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel>(reply, true)?.RetCode == "000";
        }
    }
}
