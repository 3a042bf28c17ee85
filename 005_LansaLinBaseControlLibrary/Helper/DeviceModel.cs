using System;
using DevExpress.Mvvm;
using LansaLin.Commons;
using LansaLin.Entities;

namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// A node of a device tree: a group or a camera, with the icon fields of its camera.
    /// </summary>
    public class DeviceModel : ViewModelBase
    {
        /// <summary>
        /// Called with the node whenever the IsExpanded of any node changes.
        /// </summary>
        public static event Action<DeviceModel> ExpandedChangedAction;

        /// <summary>
        /// Id of the group or camera.
        /// </summary>
        public string Id
        {
            get { return GetProperty(() => Id); }
            set { SetProperty(() => Id, value); }
        }

        /// <summary>
        /// Id of the parent group.
        /// </summary>
        public string ParentId
        {
            get { return GetProperty(() => ParentId); }
            set { SetProperty(() => ParentId, value); }
        }

        /// <summary>
        /// Name of the parent group.
        /// </summary>
        public string ParentName
        {
            get { return GetProperty(() => ParentName); }
            set { SetProperty(() => ParentName, value); }
        }

        /// <summary>
        /// Display name.
        /// </summary>
        public string Name
        {
            get { return GetProperty(() => Name); }
            set { SetProperty(() => Name, value); }
        }

        /// <summary>
        /// Whether the node is expanded; a change calls ExpandedChangedAction.
        /// </summary>
        public bool IsExpanded
        {
            get { return GetProperty(() => IsExpanded); }
            set { SetProperty(() => IsExpanded, value, () => ExpandedChangedAction?.Invoke(this)); }
        }

        /// <summary>
        /// Whether the children of the node have been loaded.
        /// </summary>
        public bool IsLoaded
        {
            get { return GetProperty(() => IsLoaded); }
            set { SetProperty(() => IsLoaded, value); }
        }

        /// <summary>
        /// Group or camera.
        /// </summary>
        public DeviceTreeType DevTreeType
        {
            get { return GetProperty(() => DevTreeType); }
            set { SetProperty(() => DevTreeType, value); }
        }

        /// <summary>
        /// Kind of node, which selects its icon.
        /// </summary>
        public CameraEnum CameraType
        {
            get { return GetProperty(() => CameraType); }
            set { SetProperty(() => CameraType, value); }
        }

        /// <summary>
        /// Number of cameras in a group.
        /// </summary>
        public long Count
        {
            get { return GetProperty(() => Count); }
            set { SetProperty(() => Count, value); }
        }

        /// <summary>
        /// Number of online cameras in a group.
        /// </summary>
        public long OnlineCount
        {
            get { return GetProperty(() => OnlineCount); }
            set { SetProperty(() => OnlineCount, value); }
        }

        /// <summary>
        /// Icon field: police type of the camera.
        /// </summary>
        public int Icon_CameraPoliceType
        {
            get { return GetProperty(() => Icon_CameraPoliceType); }
            set { SetProperty(() => Icon_CameraPoliceType, value); }
        }

        /// <summary>
        /// Icon field: device type id.
        /// </summary>
        public int Icon_Dev_Type_Id
        {
            get { return GetProperty(() => Icon_Dev_Type_Id); }
            set { SetProperty(() => Icon_Dev_Type_Id, value); }
        }

        /// <summary>
        /// Icon field: camera type.
        /// </summary>
        public string Icon_Cameratype
        {
            get { return GetProperty(() => Icon_Cameratype); }
            set { SetProperty(() => Icon_Cameratype, value); }
        }

        /// <summary>
        /// Icon field: construction category id.
        /// </summary>
        public int Icon_ConstcategoryId
        {
            get { return GetProperty(() => Icon_ConstcategoryId); }
            set { SetProperty(() => Icon_ConstcategoryId, value); }
        }

        /// <summary>
        /// Icon field: camera status.
        /// </summary>
        public int Icon_CameraStatus
        {
            get { return GetProperty(() => Icon_CameraStatus); }
            set { SetProperty(() => Icon_CameraStatus, value); }
        }

        /// <summary>
        /// Icon field: location type.
        /// </summary>
        public int Icon_Location_Type
        {
            get { return GetProperty(() => Icon_Location_Type); }
            set { SetProperty(() => Icon_Location_Type, value); }
        }

        /// <summary>
        /// Icon field: picture quality.
        /// </summary>
        public int Icon_Cameraquality
        {
            get { return GetProperty(() => Icon_Cameraquality); }
            set { SetProperty(() => Icon_Cameraquality, value); }
        }

        /// <summary>
        /// Mobile device type of the camera.
        /// </summary>
        public int MDevType
        {
            get { return GetProperty(() => MDevType); }
            set { SetProperty(() => MDevType, value); }
        }

        /// <summary>
        /// SDK id of the camera.
        /// </summary>
        public string SDKID
        {
            get { return GetProperty(() => SDKID); }
            set { SetProperty(() => SDKID, value); }
        }

        /// <summary>
        /// The camera of a camera node.
        /// </summary>
        public Channelinfo Channelinfo
        {
            get { return GetProperty(() => Channelinfo); }
            set { SetProperty(() => Channelinfo, value); }
        }
    }
}
