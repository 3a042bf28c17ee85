/*
 * Builds a lazily loaded WPF tree of channel groups and cameras for plan settings, where every
 * node is a PlanSettingTreeItemModel. A group node's LoadDevice queues a background fetch of its
 * subgroups and cameras through XHChannelInfoDal. LoadCamerasCompelete then moves to the UI
 * dispatcher, drops the loading placeholder and adds the child nodes. Each subgroup added this way
 * starts its own load at once and shows a placeholder child until that load finishes. Camera nodes
 * take their enabled and highlight state from the static PlanSelectSettingIinfo.
 */
using LansaLin.Entities;
using LansaLin.Entities.Entities;
using System;
using System.Collections.Generic;
using System.Threading;
using LansaLin.Commons;
using LansaLin.BaseControlLibrary.Helper;
using LansaLin.Dal;
using LansaLin.Service;
using System.Linq;
using LansaLin.Dal.Commons;
using LansaLin.Service.Commons;
using System.Collections.ObjectModel;
using System.Windows;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// One tree node: a group when DevTreeType is Group, a camera or placeholder when it is Camear;
    /// children live in DeviceItems.
    /// </summary>
    public class PlanSettingTreeItemModel : DeviceModel
    {
        /// <summary>
        /// Row count reported by the last successful fetch. Load returns it, but LoadDevice
        /// discards the result.
        /// </summary>
        long _rowCount;
        /// <summary>
        /// Set only when LoadDevice finds GroupInfo null and creates it. Groups built by SetGroup
        /// already have a GroupInfo, so this stays false for them.
        /// </summary>
        bool _isFirstLoad;
        /// <summary>
        /// Set on the calling thread before the work item is queued and cleared in Load's finally
        /// block, so ExpandedChanged does not queue a second load while one is pending.
        /// </summary>
        bool _isLoading;

        public PlanSettingTreeItemModel()
        {
            DeviceItems = new ObservableCollection<PlanSettingTreeItemModel>();
            // ExpandedChangedAction is reached through the type, so every instance receives every
            // expand change in any tree. The handler ignores which node changed and checks only
            // its own state, so one expansion can start loads in several groups. A node with
            // nothing left to load lets go of the event the next time it fires.
            DeviceModel.ExpandedChangedAction += ExpandedChanged;

            // New nodes default to an enabled group; NewItemChannelViewModel and the placeholder
            // in SetGroup overwrite DevTreeType with Camear.
            DevTreeType = DeviceTreeType.Group;
            IsEnabled = true;
        }
        public bool IsEnabled
        {
            get { return GetProperty(() => IsEnabled); }
            set { SetProperty(() => IsEnabled, value); }
        }

        public bool IsQueryColor
        {
            get { return GetProperty(() => IsQueryColor); }
            set { SetProperty(() => IsQueryColor, value); }
        }

        public PlanSettingTreeItemModel Parent
        {
            get { return GetProperty(() => Parent); }
            set { SetProperty(() => Parent, value); }
        }

        public ObservableCollection<PlanSettingTreeItemModel> DeviceItems
        {
            get { return GetProperty(() => DeviceItems); }
            set { SetProperty(() => DeviceItems, value); }
        }

        public Channelgroupinfo GroupInfo
        {
            get { return GetProperty(() => GroupInfo); }
            set { SetProperty(() => GroupInfo, value); }
        }

		/// <summary>
		/// 加载设备
		/// </summary>
		public void LoadDevice()
        {
            _isLoading = true;
            // The fetch runs on a pool thread so the remote call does not block the UI; the tree
            // is changed later through the dispatcher.
            ThreadPool.QueueUserWorkItem(callBack =>
            {
                if (DevTreeType != DeviceTreeType.Group)
                    return;
                if (GroupInfo == null)
                {
                    // A node without GroupInfo gets an empty one here, so Load has an object to
                    // pass to the request and to fill in.
                    _isFirstLoad = true;
                    GroupInfo = new Channelgroupinfo();
                }
                Load(PririBexRequestUrl.GetPlatformListRequestUri);
            });
        }

        /// <summary>
        /// 加载二级分组和一级分组
        /// </summary>
        /// <param name="url">远程请求url</param>
        /// <returns>返回加载数据的总条数</returns>
        private long Load(string url)
        {
            try
            {
                // Only the first page, up to TreeViewHelper.ShowRowNum rows, is requested; nothing
                // here asks for later pages. mdevtype is sent exactly as given.
                var param = new ChannelGroupParameter()
                {
                    pageNo = 1,
                    pageSize = TreeViewHelper.ShowRowNum,
                    url = url,
                    mdevtype = "98"
                };
                // A null result becomes an empty TwoGrouoInfo so the assignments below cannot
                // throw; its null lists then make SetGroup and SetChannel return at once.
                var info = XHChannelInfoDal.AsyncGetTwoGroupList(GroupInfo, param, null) ?? new TwoGrouoInfo();
                // The lists are replaced, not merged, so GroupInfo holds only the latest fetch.
                GroupInfo.CameraInfos = info.CameraInfos;
                GroupInfo.GroupInfos = info.GroupInfos;
                _rowCount = info.Count;
                // Dispatcher.Invoke waits until the children are added, so IsLoaded turns true
                // only after the tree shows them.
                LoadCamerasCompelete(_isFirstLoad);
                IsLoaded = true;
            }
            catch (Exception ex)
            {
                // Left unloaded, so a later expand change loads the group again.
                IsLoaded = false;
            }
            finally
            {
                // Cleared on success and failure alike, so a failed group can be loaded again on
                // the next expand change.
                _isLoading = false;
            }
            return _rowCount;
        }

        /// <summary>
        /// 加载方法完成之后执行，用于刷新界面数据。
        /// </summary>
        /// <param name="isFirstLoad"></param>
        private void LoadCamerasCompelete(bool isFirstLoad)
        {
            // DeviceItems is bound to the view, so it is changed on the UI thread. Invoke is
            // synchronous and holds the pool thread until this finishes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Walks backwards so that removing an item does not shift the indices still to be
                // checked; this removes the placeholder that SetGroup added under this group.
                for (var i = DeviceItems.Count; i > 0; i--)
                {
                    if (DeviceItems[i - 1].Id == "qwe123456789")
                        DeviceItems.Remove(DeviceItems[i - 1]);
                }

                // Groups are added before cameras, so subgroups appear above the cameras of the
                // same group.
                SetGroup(GroupInfo.GroupInfos, GroupInfo.Id, GroupInfo.Groupname);
                SetChannel(GroupInfo.CameraInfos, GroupInfo.Id, GroupInfo.Groupname);
            });
        }

        /// <summary>
        /// 创建二级分组组织结构数据
        /// </summary>
        /// <param name="groupInfos">二级分组结果集</param>
        /// <param name="parentId">上级分组ID</param>
        /// <param name="parentName">上级分组名称</param>
        private void SetGroup(List<Channelgroupinfo> groupInfos, string parentId, string parentName = null)
        {
            // Null or empty input adds nothing.
            if (groupInfos == null || groupInfos.Count == 0)
                return;
            try
            {
                foreach (var c in groupInfos)
                {
                    var group = new PlanSettingTreeItemModel();
                    group.Id = c.Id;
                    group.ParentId = parentId;
                    group.ParentName = parentName;
                    group.Parent = this;
                    group.Name = c.Groupname;
                    group.IsExpanded = false;
                    group.CameraType = CameraEnum.TreeGroup;
                    group.DevTreeType = DeviceTreeType.Group;
                    group.IsLoaded = false;
                    group.Count = c.Count;
                    group.OnlineCount = c.OnlineCount;
                    group.GroupInfo = new Channelgroupinfo()
                    {
                        Id = c.Id,
                        Groupname = c.Groupname
                    };
                    DeviceItems.Add(group);
                    // SetGroup runs inside the parent's Dispatcher.Invoke. The child's own Invoke
                    // therefore cannot run until this loop ends, so the placeholder below is
                    // always added before the child's load removes it.
                    group.LoadDevice();
                    // Runs after LoadDevice, so the load is already queued when the user's own
                    // group is expanded.
                    if (XHBase.CurrentUser.SParentOrgId == c.Id)//如果组id等于用户信息的组ID则展开
                        group.IsExpanded = true;
                    // Placeholder child with the Id that LoadCamerasCompelete searches for. As a
                    // Camear node it never starts a load.
                    var channel = new PlanSettingTreeItemModel();
                    channel.Id = "qwe123456789";
                    channel.ParentId = c.Id;
                    channel.ParentName = c.Groupname;
                    channel.Parent = this;
                    channel.Name = "正在加载，请稍候...";
                    channel.CameraType = CameraEnum.TreeGroup;
                    channel.DevTreeType = DeviceTreeType.Camear;
                    group.DeviceItems.Add(channel);
                }
            }
            catch (Exception ex)
            {
                // An exception keeps the groups added so far and skips the rest of the list.
                return;
            }
        }

        /// <summary>
        /// 设置通道
        /// </summary>
        /// <param name="channelInfos">一级分组结果集</param>
        public void SetChannel(List<Channelinfo> channelInfos, string parentId, string parentName = null)
        {
            if (channelInfos == null || channelInfos.Count == 0)
                return;
            foreach (var c in channelInfos)
            {
                var channel = NewItemChannelViewModel(c, parentId, parentName);

                // A camera whose Id is already in channelinfoExtends is disabled. When that list
                // is null, the ?. operator yields null and the camera stays enabled.
                var d = PlanSelectSettingIinfo.channelinfoExtends?.FirstOrDefault(s => s.Id == c.Id);

                if (d != null)
                {
                    channel.IsEnabled = false;
                }
                // The match is case-sensitive: QueryText "Gate" highlights "North Gate 2" but not
                // "north gate".
                if (!string.IsNullOrWhiteSpace(PlanSelectSettingIinfo.QueryText) && c.Name.Contains(PlanSelectSettingIinfo.QueryText))
                {
                    channel.IsQueryColor = true;
                }
                else
                {
                    channel.IsQueryColor = false;
                }
                DeviceItems.Add(channel);
            }

        }

        /// <summary>
        /// 设置加载条件处理数据
        /// </summary>
        /// <param name="channelInfos"></param>
        /// <param name="parentId"></param>
        /// <param name="parentName"></param>
        public void SetChannel(List<ChannelinfoExtend> channelInfos, string parentId, string parentName = null)
        {
            if (channelInfos == null || channelInfos.Count == 0)
                return;
            foreach (var c in channelInfos)
            {
                var channel = NewItemChannelViewModel(c, parentId, parentName);

                //禁用已选摄像头
                channel.IsEnabled = c.Enable;

                DeviceItems.Add(channel);
            }
        }
        /// <summary>
        /// 加载通道
        /// </summary>
        /// <param name="c"></param>
        /// <param name="parentId"></param>
        /// <param name="parentName"></param>
        /// <returns></returns>
        public static PlanSettingTreeItemModel NewItemChannelViewModel(Channelinfo c, string parentId, string parentName)
        {
            // The constructor also subscribes this camera node to ExpandedChangedAction. Parent is
            // not set here, unlike for groups.
            var channel = new PlanSettingTreeItemModel();
            channel.Id = c.Id;
            channel.ParentId = parentId;
            channel.ParentName = parentName;
            channel.Name = c.Channelname;
            channel.DevTreeType = DeviceTreeType.Camear;
            channel.Icon_CameraPoliceType = c.Icon_CameraPoliceType;
            channel.Icon_Dev_Type_Id = c.Icon_Dev_Type_Id;
            channel.Icon_Cameratype = c.Icon_Cameratype;
            channel.Icon_ConstcategoryId = c.Icon_ConstcategoryId;
            channel.Icon_CameraStatus = c.Icon_CameraStatus;
            channel.Icon_Location_Type = c.Icon_Location_Type;
            channel.Icon_Cameraquality = c.Icon_Cameraquality;
            channel.MDevType = c.mdev_type;
            channel.SDKID = c.SDKID;
            //树节点保存后台数据
            channel.Channelinfo = c;
            SetChannelCameraType(c, channel);
            return channel;
        }

        /// <summary>
        /// 设置通道的类型
        /// </summary>
        /// <param name="c"></param>
        /// <param name="device"></param>
        private static void SetChannelCameraType(Channelinfo c, PlanSettingTreeItemModel device)
        {
            // Maps camera type and status to an icon: OutOfLine gives the _OntLine value, Fault
            // gives _Fault, and any other status gives the base value. For example, GbCamera with
            // Fault becomes SPNormal_Fault. A camera type not listed leaves CameraType unchanged.
            switch (c.CameraType)
            {
                case Entities.CameraType.Fisheye:
                    switch (c.CameraStatus1)
                    {
                        case CameraStatus.OutOfLine:
                            device.CameraType = CameraEnum.FishLens_OntLine;
                            break;
                        case CameraStatus.Fault:
                            device.CameraType = CameraEnum.FishLens_Fault;
                            break;
                        default:
                            device.CameraType = CameraEnum.FishLens;
                            break;
                    }
                    break;
                case Entities.CameraType.DoubleFish:
                    switch (c.CameraStatus1)
                    {
                        case CameraStatus.OutOfLine:
                            device.CameraType = CameraEnum.DoubleFishLens_OntLine;
                            break;
                        case CameraStatus.Fault:
                            device.CameraType = CameraEnum.DoubleFishLens_Fault;
                            break;
                        default:
                            device.CameraType = CameraEnum.DoubleFishLens;
                            break;
                    }
                    break;
                case Entities.CameraType.Normal:
                case Entities.CameraType.SmartHome:
                case Entities.CameraType.Wireless:
                case Entities.CameraType.RTSPCAMERA:
                    switch (c.CameraStatus1)
                    {
                        case CameraStatus.OutOfLine:
                            device.CameraType = CameraEnum.Normal_OntLine;
                            break;
                        case CameraStatus.Fault:
                            device.CameraType = CameraEnum.Normal_Fault;
                            break;
                        default:
                            device.CameraType = CameraEnum.Normal;
                            break;
                    }
                    break;
                case Entities.CameraType.GbCamera://国标摄像机
                    switch (c.CameraStatus1)
                    {
                        case CameraStatus.OutOfLine:
                            device.CameraType = CameraEnum.SPNormal_OntLine;
                            break;
                        case CameraStatus.Fault:
                            device.CameraType = CameraEnum.SPNormal_Fault;
                            break;
                        default:
                            device.CameraType = CameraEnum.SPNormal;
                            break;
                    }
                    break;
                case Entities.CameraType.Mobile:
                    switch (c.CameraStatus1)
                    {
                        case CameraStatus.OutOfLine:
                            device.CameraType = CameraEnum.Mobile_OntLine;
                            break;
                        case CameraStatus.Fault:
                            device.CameraType = CameraEnum.Mobile_Fault;
                            break;
                        default:
                            device.CameraType = CameraEnum.Mobile;
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// 设备树形视图项展开状态发生变化
        /// </summary>
        /// <param name="device"></param>
        void ExpandedChanged(DeviceModel device)
        {
            // Only a group that is neither loading nor loaded starts a load. Camera nodes, the
            // placeholder and loaded groups never do, and unsubscribe so they can be collected.
            if (IsLoaded || DevTreeType != DeviceTreeType.Group)
            {
                // Removing the handler while the event is being raised does not affect the current
                // call list, so the change takes effect from the next raise.
                DeviceModel.ExpandedChangedAction -= ExpandedChanged;
            }
            else if (!_isLoading)
            {
                // LoadDevice sets _isLoading before it queues work, so a second expand change that
                // arrives before the pool thread runs does not start another load.
                LoadDevice();
            }
        }
    }
}
