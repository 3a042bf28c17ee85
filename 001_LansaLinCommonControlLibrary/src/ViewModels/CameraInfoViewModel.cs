using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.CodeView;
using GisPictureEditTools;
using HtmlRenderer.Demo.Common;
using LansaLin.BaseControlLibrary.Helper;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Common.Manager;
using LansaLin.CommonControlLibrary.Converters;
using LansaLin.CommonControlLibrary.Properties;
using LansaLin.CommonControlLibrary.Services;
using LansaLin.Commons;
using LansaLin.Dal;
using LansaLin.Dal.XHDalInterface;
using LansaLin.Entities;
using LansaLin.Entities.Entities;
using LansaLin.Entities.Enum;
using LansaLin.Entities.Gis;
using LansaLin.IModule;
using LansaLin.Models;
using LansaLin.Models.Entities;
using LansaLin.Service;
using LansaLin.Service.Commons;
using LansaLin.Service.Custom;
using LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan;
using LansaLin.Tools;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class CameraInfoViewModel : ViewModelBase, IComparable<CameraInfoViewModel>
    {
        public CameraInfoViewModel()
        {
            this.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
            this.IsExpanded = false;
            OptionState = DataRowState.Unchanged;
            this.CameraType = CameraEnum.None;
            this.DisplayMode = CacheData.CameraDisplayProperty;
            this.Checked = false;
        }

        public CameraInfoViewModel(ChannelViewType viewType)
            : this()
        {
            this.ViewType = viewType;
        }

        /// <summary>
        /// 是否第一次加载
        /// </summary>
        private bool _isFirstLoad = false;

        public int SearchCameraType { get; set; }

        public bool WaitLoadCameras { get { return waitLoadCameras; } set { waitLoadCameras = value; } }

        public CameraType CameraKind
        {
            get { return cameraKind; }
            set { cameraKind = value; }
        }

        private bool waitLoadCameras;

        public LoadCameraState LoadCameraStatus { get; set; }

        private CameraType cameraKind = Entities.CameraType.None;

        private LoadCameraState _loadPoiCamera;

        private static List<Channelgroupinfo> _allPoiGroupList;

        /// <summary>
        /// 分享主题的数据节点
        /// </summary>
        private CameraInfoViewModel _shareParent;

        /// <summary>
        /// 我的主题的数据节点
        /// </summary>
        private CameraInfoViewModel _myThemeParent;

        /// <summary>
        /// 临时主题的数据节点
        /// </summary>
        private CameraInfoViewModel _tempParent;

        public CameraInfoViewModel ShareParent
        {
            get { return _shareParent; }
        }

        public CameraInfoViewModel MyThemeParent
        {
            get { return _myThemeParent; }
        }

        public CameraInfoViewModel TempParent
        {
            get { return _tempParent; }
        }

        public DataRowState OptionState
        {
            get { return GetProperty(() => OptionState); }
            set { SetProperty(() => OptionState, value); }
        }

        public ChannelViewType ViewType
        {
            get { return GetProperty(() => ViewType); }
            set { SetProperty(() => ViewType, value); }
        }

        public int MyCustFlag { get; set; }

        public string ShareUserId { get; set; }

        public string ShareUserName { get; set; }

        public string CreateUserName { get; set; }

        /// <summary>
        /// 镜头显示名称
        /// </summary>
        public uint DisplayMode { get; set; }

        public bool IsGroup
        {
            get
            {
                return CameraType == CameraEnum.Group;
            }
        }

        public bool ActivateEditor
        {
            get { return GetProperty(() => ActivateEditor); }
            set { SetProperty(() => ActivateEditor, value); }
        }

        public bool IsEdited
        {
            get { return GetProperty(() => IsEdited); }
            set { SetProperty(() => IsEdited, value); }
        }

        public ItemEditorMode EditorMode
        {
            get { return GetProperty(() => EditorMode); }
            set { SetProperty(() => EditorMode, value); }
        }

        public string EditRenameValue
        {
            get { return GetProperty(() => EditRenameValue); }
            set { SetProperty(() => EditRenameValue, value); }
        }

        /// <summary>
        /// 常设点位类型
        /// </summary>
        public int Constcategoryid
        {
            get { return GetProperty(() => Constcategoryid); }
            set { SetProperty(() => Constcategoryid, value); }
        }

        /// <summary>
        /// 部署点位类型
        /// </summary>
        public int Cameraquality
        {
            get { return GetProperty(() => Cameraquality); }
            set { SetProperty(() => Cameraquality, value); }
        }

        public string Name
        {
            get { return GetProperty(() => Name); }
            set
            {
                SetProperty(() => Name, value, OnNameChanged);
            }
        }

        public string Alias
        {
            get { return GetProperty(() => Alias); }
            set { SetProperty(() => Alias, value); }
        }

        public string CodeName
        {
            get { return GetProperty(() => CodeName); }
            set { SetProperty(() => CodeName, value); }
        }

        public long Count
        {
            get { return GetProperty(() => Count); }
            set { SetProperty(() => Count, value); }
        }

        public long OnlineCount
        {
            get { return GetProperty(() => OnlineCount); }
            set { SetProperty(() => OnlineCount, value); }
        }

        public string Name2 { get; set; }

        public string Id
        {
            get { return GetProperty(() => Id); }
            set { SetProperty(() => Id, value); }
        }

        public string ThemeId
        {
            get
            {
                if (CameraType == CameraEnum.Group)
                {
                    return Id;
                }
                else
                {
                    return _themeId;
                }
            }
            set { _themeId = value; }
        }

        public string Cameraid
        {
            get { return GetProperty(() => Cameraid); }
            set { SetProperty(() => Cameraid, value); }
        }

        public string Pid
        {
            get { return GetProperty(() => Pid); }
            set { SetProperty(() => Pid, value); }
        }

        public bool IsPasteAdd { get; set; }

        public int Ssequence
        {
            get { return GetProperty(() => Ssequence); }
            set { SetProperty(() => Ssequence, value); }
        }

        public int type
        {
            get { return GetProperty(() => type); }
            set { SetProperty(() => type, value); }
        }

        public bool IsLoadTheme
        {
            get { return isLoadTheme; }
            set { isLoadTheme = value; }
        }

        public bool IsShowProgressBar
        {
            get { return GetProperty(() => IsShowProgressBar); }
            set { SetProperty(() => IsShowProgressBar, value); }
        }

        public bool IsThemePopupShowProgressBar
        {
            get { return GetProperty(() => IsThemePopupShowProgressBar); }
            set { SetProperty(() => IsThemePopupShowProgressBar, value); }
        }

        public event Action<CameraInfoViewModel> ExpandedChangedEvent;

        public string ChannelGroupId
        {
            get { return GetProperty(() => ChannelGroupId); }
            set { SetProperty(() => ChannelGroupId, value); }
        }

        public CameraInfoViewModel Parent { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public CameraEnum CameraType
        {
            get { return GetProperty(() => CameraType); }
            set { SetProperty(() => CameraType, value); }
        }

        /// <summary>
        /// 监控树数据源
        /// </summary>
        public ICollectionView CameraTreesCollectionView
        {
            get
            {
                var result = CollectionViewSource.GetDefaultView(CameraTrees);
                result.Filter = p =>
                {
                    return Filter(p as CameraInfoViewModel);
                };
                return result;
            }
        }

        private bool Filter(CameraInfoViewModel cameraInfo)
        {
            if (cameraInfo == null)
            {
                return false;
            }

            var keyword = TreeViewFilter.Instance.Keyword;

            return string.IsNullOrWhiteSpace(keyword) || (cameraInfo.Name.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) != -1);
        }

        public ObservableCollection<CameraInfoViewModel> CameraTrees
        {
            get { return this.GetProperty(() => CameraTrees); }

            set
            {
                this.SetProperty(() => this.CameraTrees, value);
                value.CollectionChanged += this.CameraTrees_CollectionChanged;
                foreach (var item in value)
                {
                    item.IsCheckedChanged += this.NewItem_IsCheckedChanged;
                }
            }
        }

        private void CameraTrees_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                if (e.NewItems != null)
                {
                    foreach (CameraInfoViewModel newItem in e.NewItems)
                    {
                        if (newItem.IsCheckedChanged != null) 
                        {
                            newItem.IsCheckedChanged -= NewItem_IsCheckedChanged;
                        }
                        newItem.IsCheckedChanged += this.NewItem_IsCheckedChanged;
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems != null)
                {
                    foreach (CameraInfoViewModel oldItem in e.OldItems)
                    {
                        oldItem.IsCheckedChanged -= this.NewItem_IsCheckedChanged;
                    }
                }
            }
        }

        public event EventHandler IsCheckedChanged;
        private void NewItem_IsCheckedChanged(object sender, EventArgs e)
        {
            IsCheckedChanged?.Invoke(sender, e);
        }

        public Channelinfo CameraInfo
        {
            get
            {
                var data = this.GetProperty(() => CameraInfo);
                if (data != null)
                {
                    if (ViewType == ChannelViewType.Theme || ViewType ==
                        ChannelViewType.ThemeNoPopup)
                    {
                        data.ThemeName = Parent?.Name;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(data.orgName))
                        {
                            data.orgName = Parent?.Name;
                        }
                    }
                }
                return data;
            }
            set
            {
                SetProperty(() => CameraInfo, value);
                if (!string.IsNullOrEmpty(value?.Id))
                {
                    ShowCheckbox = FunctionalAuthorityDal.CheckHistoryAuthority(value.PlatformId, value.OrgId);
                }
            }
        }

        public Channelgroupinfo GroupInfo
        {
            get { return this.GetProperty(() => GroupInfo); }
            set { this.SetProperty(() => GroupInfo, value); }
        }

        public bool IsExpanded
        {
            get { return GetProperty(() => IsExpanded); }
            set { SetProperty(() => IsExpanded, value, OnIsExpandedChanged); }
        }

        public bool IsPlaying
        {
            get { return GetProperty(() => IsPlaying); }
            set { SetProperty(() => IsPlaying, value); }
        }

        private void OnIsExpandedChanged()
        {
            if (!IsInDesignMode)
            {
                if (this.ViewType == ChannelViewType.Poi)
                {
                    return;
                }
                if (this.ViewType == ChannelViewType.Theme ||
                    this.ViewType == ChannelViewType.Search ||
                    this.ViewType == ChannelViewType.RealtimeVideoPopup
                    || (this.ViewType == ChannelViewType.ThemeNoPopup && this.CameraType == CameraEnum.Group))
                {
                    if (this.IsGroup)
                    {
                        ExpandedChangedEvent?.BeginInvoke(this, null, null);
                    }
                    else
                    {
                        if (this.ViewType == ChannelViewType.Theme ||
                            this.ViewType == ChannelViewType.RealtimeVideoPopup
                            )
                        {
                            Messenger.Default.Send(this.CameraInfo, MessengerTokenEnum.PlayVideo);
                        }
                    }
                    return;
                }
                else
                {
                    if (this.CameraType == CameraEnum.Group ||
                        this.CameraType == CameraEnum.EquipmentGroup ||
                        this.CameraType == CameraEnum.DzjgEquipmentGroup)
                    {
                        if (this.IsExpanded)
                        {
                            if (this.LoadCameraStatus == LoadCameraState.Initial)
                            {
                                this.LoadCameras();          
                                if (this.WaitLoadCameras)
                                {
                                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        //像这边是需要更新图标的数据，这里因为缓存机制所以会一直显示成ture，所以放这边保证图标刷新正常
                                        if (this.GroupInfo.CameraInfos?.Count > 0)
                                        {
                                            Messenger.Default.Send(this.GroupInfo.CameraInfos, MessengerTokenEnum.UpdateChannelListState);
                                        }
                                    }));
                                }
                            }
                            else if (this.LoadCameraStatus == LoadCameraState.Finish)
                            {
                                if (ChannelViewToBoolConverter.Instance.ChannelViewType == ChannelViewType.Theme)
                                {
                                    Messenger.Default.Send(this, MessengerTokenEnum.Highlight);
                                }
                            }
                        }
                        else
                        {
                            this.WaitLoadCameras = false;
                        }

                    }
                    else
                    {
                        if (this.Name != null && this.Name != CameraInfoViewModel.Waiting)
                        {
                            if (ChannelViewToBoolConverter.Instance.ChannelViewType == ChannelViewType.Search)
                            {
                                // 搜索结果的分组分享定位功能
                                if (this.ViewType == ChannelViewType.RealtimeVideo || this.ViewType == ChannelViewType.ThemeSearch)
                                {
                                    Messenger.Default.Send(this, MessengerTokenEnum.SendShareGroupMessage);
                                }
                                else
                                {
                                    if (this.CameraInfo != null)
                                    {
                                        //定位选中的Item
                                        Messenger.Default.Send(this.CameraInfo, MessengerTokenEnum.PlayVideo);
                                    }
                                }
                            }
                            //定位选中的Item
                            else
                            {
                                if (this.CameraInfo != null)
                                {
                                    //定位选中的Item
                                    Messenger.Default.Send(this.CameraInfo, MessengerTokenEnum.PlayVideo);
                                }
                            }
                        }
                    }
                }
            }
            RaisePropertyChanged(() => IsExpanded);
        }

        private void OnNameChanged()
        {
            if (string.IsNullOrEmpty(Alias))
            {
                Alias = this.Name;
            }
            if (string.IsNullOrEmpty(CodeName))
            {
                CodeName = Name;
            }

            // 组时同步更新组名
            if (this.CameraType == CameraEnum.Group)
            {
                Alias = CodeName = Name;
                if (GroupInfo != null)
                {
                    GroupInfo.Groupname = Name;
                }
            }

            if (IsEdited || ActivateEditor)
            {
                if (OptionState != DataRowState.Added)
                {
                    OptionState = DataRowState.Modified;
                }

                IsEdited = false;
            }
        }

        public static List<string> GetParentIds(CameraInfoViewModel camera)
        {
            List<string> idList = new List<string>();
            if (camera != null)
            {
                for (CameraInfoViewModel temp = (CameraInfoViewModel)camera; temp?.Parent != null; temp = temp.Parent)
                {
                    if (temp.Parent.Id != null)
                    {
                        idList.Add(temp.Parent.Id);
                    }
                }
                idList.Reverse();
                idList.Add(camera?.Id);
            }
            return idList;
        }

        public static void SetChannelinfoParentIds(Channelinfo channelinfo, CameraInfoViewModel camera)
        {
            channelinfo.ParentIdList = CameraInfoViewModel.GetParentIds(camera);
            // 查找镜头的方式 0:从当前激活的tabel查找 1:手动切换tabel查找
            channelinfo.ChannelViewType = ChannelViewToBoolConverter.Instance.ChannelViewType;
        }

        public static void SetChannelinfoParentIds(List<Channelinfo> channelinfos, CameraInfoViewModel camera)
        {
            var list = GetParentIds(camera);
            channelinfos.ForEach(info =>
            {
                info.ParentIdList = new List<string>(list) { info.Id };
                info.ChannelViewType = ChannelViewToBoolConverter.Instance.ChannelViewType;
            });
        }

        public bool IsSelected
        {
            get { return GetProperty(() => IsSelected); }
            set { SetProperty(() => IsSelected, value); }
        }

        public bool IsThemeSelected
        {
            get { return GetProperty(() => IsThemeSelected); }
            set { SetProperty(() => IsThemeSelected, value); }
        }

        public bool IsChecked
        {
            get { return GetProperty(() => IsChecked); }
            set { SetProperty(() => IsChecked, value, onIsCheckedChanged); }
        }

        public bool? Checked
        {
            get { return GetProperty(() => Checked); }
            set { SetProperty(() => Checked, value); }
        }

        public string Polygon
        {
            get { return GetProperty(() => Polygon); }
            set { SetProperty(() => Polygon, value); }
        }
        private void onIsCheckedChanged()
        {
            IsCheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        public const string ShowCheckboxPropertyName = "ShowCheckbox";
        private bool _showCheckbox;
        public bool ShowCheckbox
        {
            get { return GetProperty(() => ShowCheckbox); }
            set { SetProperty(() => ShowCheckbox, value); }
        }

        public bool IsThemeShowMap
        {
            get { return GetProperty(() => IsThemeShowMap); }
            set
            {
                if (LimitThemeShowMapCount && Count > 1000)
                {
                    return;
                }

                SetProperty(() => IsThemeShowMap, value);
                if (CameraType == CameraEnum.Group)
                {
                    LoadCameraFromSource(true);
                    // 只加载过一次了
                    foreach (var item in CameraTrees)
                    {
                        item.LimitThemeShowMapCount = LimitThemeShowMapCount;
                        item.IsThemeShowMap = value;
                    }
                }
            }
        }

        public bool LimitThemeShowMapCount = true;

        private DelegateCommand _themeShowMapCmd;

        public DelegateCommand ThemeShowMapCmd
        {
            get
            {
                return _themeShowMapCmd ?? (_themeShowMapCmd = new DelegateCommand(() =>
                {
                    if (Count > 1000)
                    {
                        XHNotifyIcon.ShowFancyBalloon("当前主题下镜头过多,请重新选择！", "提示");
                        IsThemeShowMap = false;
                        return;
                    }

                    var cameras = new List<CounterTerrorismInfo>();
                    GetThemeCamera(this, ref cameras);
                    var data = JsonHelper.SerializeObject(cameras);

                    Tuple<int, string> tu = new Tuple<int, string>(IsThemeShowMap ? 0 : 1, data);
                    Messenger.Default.Send(tu, MessengerTokenEnum.ThemeShowMap);
                }));
            }
        }

        private void GetThemeCamera(CameraInfoViewModel camera, ref List<CounterTerrorismInfo> infos)
        {
            if (camera.CameraType == CameraEnum.Group)
            {
                foreach (var child in camera.CameraTrees)
                {
                    GetThemeCamera(child, ref infos);
                }
            }
            else
            {
                if (camera.CameraInfo != null)
                {
                    CounterTerrorismInfo info = new CounterTerrorismInfo()
                    {
                        ID = camera.CameraInfo.Id,
                        Px = camera.CameraInfo.Px,
                        Py = camera.CameraInfo.Py,
                        Name = camera.CameraInfo.Name,
                        Dev_Type_Id = camera.Icon_Dev_Type_Id.ToString(),
                        CameraPoliceType = camera.Icon_CameraPoliceType.ToString(),
                        Camera_Type = camera.Icon_Cameratype,
                        ConstcategoryId = camera.Constcategoryid.ToString(),
                        CameraStatus = camera.Icon_CameraStatus.ToString(),
                        Location_Type = camera.Icon_Location_Type.ToString(),
                        Channo = camera.CameraInfo.GB_Code,
                        Lable = camera.CameraInfo.Labelids,
                        CameraQuality = camera.CameraInfo.cameraquality
                    };
                    infos.Add(info);
                }
            }
        }

        public bool IsMobileItem
        {
            get { return this.GetProperty(() => IsMobileItem); }
            set { this.SetProperty(() => IsMobileItem, value); }
        }

        public bool IsMobileItemChecked
        {
            get { return this.GetProperty(() => IsMobileItemChecked); }
            set { this.SetProperty(() => IsMobileItemChecked, value); }
        }

        /// <summary>
        /// 巡逻组设置
        /// </summary>
        public PatrolGroupSettingViewModel PatrolGroupSetting
        {
            get { return this.GetProperty(() => PatrolGroupSetting); }
            set { this.SetProperty(() => PatrolGroupSetting, value); }
        }

        /// <summary>
        /// 巡逻组运行类型,受（巡逻组设置）控制
        /// </summary>
        public PatrolGroupRunTypeEnum PatrolRunType
        {
            get { return this.GetProperty(() => PatrolRunType); }
            set { this.SetProperty(() => PatrolRunType, value); }
        }

        /// <summary>
        /// 巡逻组的状态.
        /// </summary>
        public PatrolGroupStatusEnum PatrolStatus
        {
            get { return this.GetProperty(() => PatrolStatus); }
            set { this.SetProperty(() => PatrolStatus, value); }
        }

        /// <summary>
        /// 巡逻组的Handle
        /// </summary>
        public uint PatrolHandle { get; set; }

        /// <summary>
        /// 主要用于巡逻组,镜头的PatrolGroup指向父级巡逻组
        /// </summary>
        public CameraInfoViewModel PatrolGroup
        {
            get { return this.GetProperty(() => PatrolGroup); }
            set { this.SetProperty(() => PatrolGroup, value); }
        }

        /// <summary>
        /// 是否启用智能分析
        /// </summary>
        public int AI_CameraMode { get; set; }

        /// <summary>
        /// 摄像机-警卫类型
        /// </summary>
        public int Icon_CameraPoliceType { get; set; }

        /// <summary>
        /// 摄像机-通道Id
        /// </summary>
        public int Icon_Dev_Type_Id { get; set; }

        /// <summary>
        /// 摄像机-类型 枪机-Box 球机-Dome 半球-Half_Dome 全景-Panoramic
        /// </summary>
        public string Icon_Cameratype { get; set; }

        /// <summary>
        /// 摄像机-常设点位类型(旧)
        /// </summary>
        public int Icon_ConstcategoryId { get; set; }

        /// <summary>
        /// 摄像机-工作状态
        /// </summary>
        public int Icon_CameraStatus
        {
            get { return this.GetProperty(() => Icon_CameraStatus); }
            set { this.SetProperty(() => Icon_CameraStatus, value); }
        }

        /// <summary>
        /// 摄像机-点位状态
        /// </summary>
        public int Icon_Location_Type { get; set; }
        public int Icon_Cameraquality { get; set; }

        public int MDevType { get; set; }

        public int DBForNum { get; set; }

        public static CameraInfoViewModel Instance
        {
            get { return _instance ?? (_instance = new CameraInfoViewModel()); }
        }

        /// <summary>
        /// 是否是VGIS or XHVGIS破案视图
        /// </summary>
        public bool IsVgis
        {
            // DeviceType 0 online-VGIS  1 SERVER-VGIS 2 LOCAL-VGIS 3 XHVGIS OnLine版本 4 XHVGIS Server版本
            // vgis :13  xhvgis:21
            get { return (Icon_Dev_Type_Id == 13 || Icon_Dev_Type_Id == 21); }
        }

        public bool IsXHVgis
        {
            get { return Icon_Dev_Type_Id == 21; }
        }

        #region Commands + Callback

        private DelegateCommand<MouseButtonEventArgs> _previewMouseLeftButtonDownCmd;

        public DelegateCommand<MouseButtonEventArgs> PreviewMouseLeftButtonDownCmd
        {
            get
            {
                return this._previewMouseLeftButtonDownCmd ??
                       (this._previewMouseLeftButtonDownCmd =
                           new DelegateCommand<MouseButtonEventArgs>(e =>
                           {
                               if (e.ButtonState == MouseButtonState.Pressed)
                               {
                                   var camera = this.CameraInfo as Channelinfo;
                                   Mouse.SetCursor(Cursors.Hand);
                                   if (camera != null)
                                   {
                                       DragDrop.DoDragDrop((DependencyObject)e.Source, camera, DragDropEffects.Copy);
                                   }
                                   else
                                   {
                                       if (this.GroupInfo != null)
                                       {
                                           DragDrop.DoDragDrop((DependencyObject)e.Source, GroupInfo, DragDropEffects.Copy);
                                       }
                                   }
                               }
                           }));
            }
        }

        private DelegateCommand _mobileItemClickCmd;

        public DelegateCommand MobileItemClickCmd
        {
            get
            {
                return this._mobileItemClickCmd ?? (this._mobileItemClickCmd = new DelegateCommand(() =>
                {
                    this.MobileItemCheckedChanged();
                }));
            }
        }

        /// <summary>
        /// 地图上显示移动车辆
        /// </summary>
        public void MobileItemCheckedChanged()
        {
            var channelInfoList = this.MobileItemChecked();
            var prisonVanes = new List<PrisonVan>();
            GetPrisonVan(this, ref prisonVanes);
            if (prisonVanes.Count() > 0)
            {
                var tu = new Tuple<List<PrisonVan>, bool>(prisonVanes, this.IsMobileItemChecked);
                Messenger.Default.Send(tu, MessengerTokenEnum.ShowPrisonVan);
            }
            if (channelInfoList.Count() > 0)
            {
                var tu = new Tuple<List<Channelinfo>, bool>(channelInfoList, this.IsMobileItemChecked);
                Messenger.Default.Send(tu, MessengerTokenEnum.ShowPatrolCar);
            }
        }

        private void GetPrisonVan(CameraInfoViewModel camera, ref List<PrisonVan> infos)
        {
            if (camera.CameraType == CameraEnum.Group)
            {
                if (camera.GroupInfo.MdevType == MdevType.PrisonVanCamera)
                {
                    var prisonVan = new PrisonVan();
                    prisonVan.Id = camera.Id;
                    prisonVan.Name = camera.Name;
                    prisonVan.Cameras = new List<PrisonVanCamera>();
                    camera.CameraTrees.Where(s => s.CameraInfo != null && s.CameraInfo.Mdev_type == MdevType.PrisonVanCamera).ForEach(s => prisonVan.Cameras.Add(new PrisonVanCamera() { Px = s.CameraInfo.Px, Py = s.CameraInfo.Py, Id = s.CameraInfo.Channelcode, Cameraid = s.CameraInfo.Id }));
                    prisonVan.CamerasId = string.Join(",", prisonVan.Cameras.Select(s => "\"" + s.Id + "\""));
                    if (prisonVan.Cameras.Count() > 0)
                    {
                        infos.Add(prisonVan);
                    }
                }
                else
                {
                    foreach (var child in camera.CameraTrees)
                    {
                        GetPrisonVan(child, ref infos);
                    }
                }
            }
        }

        public List<Channelinfo> MobileItemChecked()
        {
            var channelInfos = new List<Channelinfo>();
            if (this.CameraType == CameraEnum.Group)
            {
                if (this.IsMobileItemChecked)
                {
                    GetAllChildrenTwoGroup(this);
                }
                SetChecked(this.CameraTrees, this.IsMobileItemChecked);
                GetCameraInfos(this, ref channelInfos);
            }
            else
            {
                channelInfos.Add(this.CameraInfo);
            }
            return channelInfos;
        }

        private void SetChecked(ObservableCollection<CameraInfoViewModel> cameraTree, bool isChecked)
        {
            if (cameraTree != null)
            {
                foreach (var camera in cameraTree)
                {
                    camera.IsMobileItemChecked = isChecked;
                    SetChecked(camera.CameraTrees, isChecked);
                }
            }
        }

        /// <summary>
        /// 得到防爆车所有孩子节点（含二级分组）
        /// </summary>
        private void GetAllChildrenTwoGroup(CameraInfoViewModel group)
        {
            if (group != null && group.CameraType == CameraEnum.Group)
            {
                if (group.LoadCameraStatus == LoadCameraState.Initial)
                {
                    group.LoadCameraStatus = LoadCameraState.Loading;
                    group.LoadEquipmentCameras();
                }
                var groups = group.CameraTrees;
                if (groups != null)
                {
                    foreach (var g in groups.Where(g => g.CameraType == CameraEnum.Group))
                    {
                        GetAllChildrenTwoGroup(g);
                    }
                }
            }
        }

        private void GetCameraInfos(CameraInfoViewModel camera, ref List<Channelinfo> infos)
        {
            if (camera.CameraType == CameraEnum.Group)
            {
                foreach (var child in camera.CameraTrees)
                {
                    GetCameraInfos(child, ref infos);
                }
            }
            else
            {
                if (camera.CameraInfo != null && camera.CameraInfo.Mdev_type == MdevType.PatrolCarCamera)
                {
                    infos.Add(camera.CameraInfo);
                }
            }
        }

        private DelegateCommand _editedCmd;

        public DelegateCommand EditedCmd
        {
            get
            {
                return this._editedCmd ?? (this._editedCmd = new DelegateCommand(() => { this.IsEdited = true; }));
            }
        }
        #endregion Commands

        public string Authority { get; set; } = "1";

        public int ShareGroupType { get; set; } = 1;
        public int XpushStatus = -1;

        public Dictionary<string, string> FilteredThemeIds = new Dictionary<string, string>();

        #region 暂用方法管理

        protected static log4net.ILog log =
            log4net.LogManager.GetLogger
                (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public static readonly string Waiting = "正在加载请稍等……";
        private object _addLock = new object();
        private static LoadCameraState _loadPoiGroup = LoadCameraState.Initial;
        private static CameraInfoViewModel _instance;
        private static List<CameraInfoViewModel> _themeCameraTrees = new List<CameraInfoViewModel>();
        private static bool isLoadTheme = false;
        private string _themeId;
        public static SearchFilterModel SearchFilterModel { get; set; } = new SearchFilterModel();

        protected override void OnInitializeInDesignMode()
        {
            base.OnInitializeInDesignMode();
        }

        protected override void OnInitializeInRuntime()
        {
            base.OnInitializeInRuntime();
        }

        public void LoadCameras()
        {
            ThreadPool.QueueUserWorkItem(callBack =>
            {
                try
                {
                    // 有多个地方触发Expand时, 前面的会执行, 后面的会忽略
                    if (this.LoadCameraStatus != LoadCameraState.Initial ||
                        this.ViewType == ChannelViewType.Theme)
                    {
                        return;
                    }
                    if (this.GroupInfo == null)
                    {
                        this.GroupInfo = new Channelgroupinfo();
                        this._isFirstLoad = true;
                        this.OptionState = DataRowState.Added;
                    }

                    switch (ViewType)
                    {
                        case ChannelViewType.CounterTerrorismView:
                            LoadCounterTerrorism();
                            break;
                        case ChannelViewType.RealtimeVideo:
                        case ChannelViewType.TechnologyIntegrationView:
                            LoadCameraStatus = LoadCameraState.Loading;
                            LoadEquipmentCameras();
                            break;
                        case ChannelViewType.ThemeSearch:
                            LoadSearchCameras();
                            break;
                        case ChannelViewType.Theme:
                            LoadCameraStatus = LoadCameraState.Loading;
                            LoadThemeCameras();
                            break;
                        case ChannelViewType.TechnologyIntegrationViewSearch:
                            LoadCameraStatus = LoadCameraState.Loading;
                            LoadTechnologyIntegrationCameras();
                            break;
                    }

                    this.LoadCameraStatus = LoadCameraState.Finish;
                }
                catch (Exception e)
                {
                    this.LoadCameraStatus = LoadCameraState.Initial;
                    log.Error("加载镜头发生错误，错误信息" + e.Message, e);
                }
                finally
                {
                    if (this.CameraTrees != null)
                    {
                        lock (this.CameraTrees)
                        {
                            if (this.CameraTrees.Count == 1)
                            {
                                if (this.CameraTrees.Any(c => c.Name == Waiting))
                                {
                                    this.LoadCameraStatus = LoadCameraState.Initial;
                                }
                            }
                        }
                    }

                    if (LoadCameraStatus == LoadCameraState.Finish)
                    {
                        Messenger.Default.Send(this, MessengerTokenEnum.Highlight);
                    }
                }
            });
        }

        /// <summary>
        /// 反恐视图加载
        /// </summary>
        public void LoadCounterTerrorism()
        {
            Application.Current.Dispatcher.Invoke(() => { CameraTrees.Clear(); });
            if (CameraType == CameraEnum.Group || CameraType == CameraEnum.None)
            {
                LoadCounterTerrorismGroup();
            }
            else if (CameraType == CameraEnum.DzjgEquipmentGroup || CameraType == CameraEnum.EquipmentGroup)
            {
                LoadCounterTerrorismCamera();
            }
        }

        /// <summary>
        /// 加载反恐视图分组
        /// </summary>
        public void LoadCounterTerrorismGroup()
        {
            string data = LansaLin.Service.ChannelServerContext.GetCustGroupInfo($"{{pid:\"{Id}\"}}");
            XpushRequest requestModel = JsonHelper.DeserializeJsonToObject<XpushRequest>(data, true);
            if (requestModel?.data == null || string.IsNullOrWhiteSpace(requestModel.data.ToString()))
            {
                return;
            }

            List<CounterTerrorismInfo> dataList =
                JsonHelper.DeserializeJsonToObject<List<CounterTerrorismInfo>>(requestModel.data.ToString(), false);
            foreach (var info in dataList)
            {
                var childrenCameraInfo =
                    new CameraInfoViewModel(ChannelViewType.CounterTerrorismView)
                    {
                        Name = info.Name,
                        IsExpanded = false,
                        Id = info.ID,
                        Pid = info.Pid,
                        CameraInfo = info.Type != "0" ? new Channelinfo()
                        {
                            Id = info.ID,
                            Px = 99,    // 防止选中车后错误地定位到地图原点
                            Py = 99,
                            Name = info.Name,
                            type = 99
                        } : null,
                        CameraType = info.Type == "1" ? CameraEnum.EquipmentGroup : info.Type == "2" ? CameraEnum.DzjgEquipmentGroup : CameraEnum.Group
                    };
                childrenCameraInfo.CameraTrees.Add(new CameraInfoViewModel(ChannelViewType.CounterTerrorismView)
                {
                    Name = "正在加载请稍等……",
                });

                Application.Current.Dispatcher.Invoke(() => { CameraTrees.Add(childrenCameraInfo); });
            }
        }

        /// <summary>
        /// 加载反恐视图镜头
        /// </summary>
        public void LoadCounterTerrorismCamera()
        {
            string data = LansaLin.Service.ChannelServerContext.GetCustGroupCameraInfo($"{{id:\"{Id}\"}}");
            XpushRequest requestModel = JsonHelper.DeserializeJsonToObject<XpushRequest>(data, true);

            var xpushInfos =
                JsonHelper.DeserializeJsonToObject<List<XHCameraInfo>>(requestModel.data.ToString(), true);
            List<Channelinfo> channelInfos = new List<Channelinfo>();
            if (xpushInfos != null)
            {
                foreach (var info in xpushInfos)
                {
                    var cameraChannelInfo = ChannelinfoService.ConvertCameraInfo(info);
                    channelInfos.Add(cameraChannelInfo);
                }
            }
            this.GroupInfo.CameraInfos = channelInfos;
            LoadCamerasCompelete();
        }

        public void LoadCamerasCompelete(bool isExpand = false, bool isAddChannel = false)
        {
            var newCameraTrees = new ObservableCollection<CameraInfoViewModel>();
            try
            {
                var tasks = new Task[2];
                tasks[0] = Task.Factory.StartNew(() =>
                {
                    if (GroupInfo.GroupInfos != null && GroupInfo.GroupInfos.Count > 0)
                    {
                        foreach (var groupInfo in GroupInfo.GroupInfos)
                        {
                            AddGroup(groupInfo, newCameraTrees, isExpand);
                        }
                    }
                });
                tasks[1] = Task.Factory.StartNew(() =>
                {
                    if (GroupInfo.CameraInfos != null && GroupInfo.CameraInfos.Count > 0)
                    {
                        foreach (var cameraInfo in GroupInfo.CameraInfos)
                        {
                            AddChannel(cameraInfo, newCameraTrees);
                        }
                    }
                });
                try
                {
                    Task.WaitAll(tasks);
                }
                catch (AggregateException e)
                {
                    LansaLin.Commons.LogHelper.Logger.Error(e);
                }

                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (isAddChannel == false)
                    {
                        if (ViewType == ChannelViewType.Theme || ViewType == ChannelViewType.ThemeNoPopup)
                        {
                            _themeCameraTrees = newCameraTrees.OrderBy(c => c.type).ThenBy(c => c.Ssequence).ToList();
                        }
                        else
                        {
                            if (newCameraTrees.Any())
                            {
                                var topGroup = newCameraTrees.FirstOrDefault(s => s.Id == BaseSettingViewModel.Instance.TopGroupID);
                                if (topGroup != null)
                                {
                                    newCameraTrees.Remove(topGroup);
                                    newCameraTrees.Insert(0, topGroup);
                                }
                                CameraTrees = new ObservableCollection<CameraInfoViewModel>(newCameraTrees.OrderBy(c => c.type));
                            }

                            RemoveCameraTreesByWait();
                        }
                    }
                    else
                    {
                        foreach (var item in newCameraTrees)
                        {
                            if (item.CameraType == CameraEnum.Group ||
                                CameraTrees.Any(c => c.CameraInfo != null && c.Cameraid == item.Cameraid))
                            {
                                continue;
                            }
                            item.OptionState = DataRowState.Added;
                            item.Pid = GroupInfo.Id;
                            CameraTrees.Add(item);
                            // 地图批量添加摄像枪
                            if (CameraBll.AddDictModifyThemeNodeAction != null)
                            {
                                CameraBll.AddDictModifyThemeNodeAction(item, CameraTrees);
                            }
                        }
                    }
                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// 加载主题镜头,不进行分页方式处理,直接展示所有
        /// </summary>
        /// <returns></returns>
        public long LoadThemeCameras()
        {
            try
            {
                if (this.GroupInfo == null)
                {
                    this.GroupInfo = new Channelgroupinfo();
                    this._isFirstLoad = true;
                    this.OptionState = DataRowState.Added;
                }

                if (isLoadTheme)
                {
                    return 0;
                }

                /* 加载主题视图需要少量的数据(加载组+10镜头)；需要所有摄像头的数据加载到镜头组及分组中；
                 * 目前,实现的增量更新是只在弹出框中触发,并且这个时候是镜头约300时的数据量,对整个网络的性能压力可以接收,而且是后台线程调用接口,不会影响主界面效果
                 * */

                IsShowProgressBar = true;
                IsThemePopupShowProgressBar = true;
                var lstGroupInfo = XHChannelInfoDal.GetAllCustomerGroupMsg();
                isLoadTheme = true;
                GroupInfo.CameraInfos = lstGroupInfo?.CameraInfos;
                GroupInfo.GroupInfos = lstGroupInfo?.GroupInfos;

                CameraType = CameraEnum.Group;
                LoadCamerasCompelete();

                // 加载“我的主题以及分享主题”等节点
                LoadThemeNode();
                // 整合数据生成视图
                LoadThemeGroup(GroupInfo);

                IsShowProgressBar = false;
                IsThemePopupShowProgressBar = false;
                UpdateCountAndOnlineCount();
            }
            catch (Exception e)
            {
                log.Error("LoadThemeCameras错误信息" + e.Message, e);
            }

            return this._rowCount;
        }

        private long LoadThemeSearchCameras(List<CameraInfoViewModel> resource)
        {
            try
            {
                IsShowProgressBar = true;
                FilteredThemeIds.Clear();
                var AllChannelinfoResult = new List<Channelinfo>();
                var AllGroupInfoResult = new List<Channelgroupinfo>();
                var findChannelinfoResult = new List<Channelinfo>();
                var findGroupInfoResult = new List<Channelgroupinfo>();
                SetQueryResult(resource, findChannelinfoResult, findGroupInfoResult, AllChannelinfoResult, AllGroupInfoResult, TreeViewFilter.Instance.Keyword);
                findChannelinfoResult.Where(p => p.ThemeId != null).ForEach(r => FilteredThemeIds.Add(r.ThemeId, r.Pid));
                if (findGroupInfoResult != null && findGroupInfoResult.Any())
                {
                    findGroupInfoResult.ForEach(r => FilteredThemeIds.Add(r.Id, r.Parentid));
                    SetFindResult(AllChannelinfoResult, AllGroupInfoResult, findGroupInfoResult, findGroupInfoResult, findChannelinfoResult);
                    GroupInfo.CameraInfos =
                        findChannelinfoResult.GroupBy(r => r.ThemeId).Select(r => r.First()).ToList();
                    GroupInfo.GroupInfos = GetSearchGroups(AllGroupInfoResult, findChannelinfoResult, findGroupInfoResult);
                }
                else
                {
                    GroupInfo.CameraInfos = findChannelinfoResult;
                    GroupInfo.GroupInfos = GetSearchGroups(AllGroupInfoResult, findChannelinfoResult);
                }

                CameraType = CameraEnum.Group;
                LoadCamerasCompelete();

                // 加载“我的主题以及分享主题”等节点
                LoadThemeNode(true);
                // 整合数据生成视图
                LoadThemeGroup(GroupInfo);
                IsShowProgressBar = false;
                UpdateCountAndOnlineCount();
                _rowCount = GroupInfo.CameraInfos.Count;
            }
            catch (Exception e)
            {
                log.Error("LoadThemeCameras错误信息" + e.Message, e);
            }

            return this._rowCount;
        }

        private void SetQueryResult(List<CameraInfoViewModel> source, List<Channelinfo> findChannelinfoResult, List<Channelgroupinfo> findGroupInfoResult, List<Channelinfo> AllChannelinfoResult, List<Channelgroupinfo> AllGroupInfoResult, string key)
        {
            foreach (var item in source)
            {
                if (item.CameraType == CameraEnum.Group && item.GroupInfo != null)
                {
                    AllGroupInfoResult.Add(item.GroupInfo);
                    if (item.GroupInfo.Groupname != null && item.GroupInfo.Groupname.Contains(key))
                    {
                        findGroupInfoResult.Add(item.GroupInfo);
                    }
                }
                else if (item.CameraType != CameraEnum.Group)
                {
                    if (item.CameraInfo != null)
                    {
                        AllChannelinfoResult.Add(item.CameraInfo);
                        if (item.CameraInfo.Name?.Contains(key) == true ||
                            item.CameraInfo.Alias?.Contains(key) == true ||
                            item.CameraInfo.Channelcode?.Contains(key) == true)
                        {
                            if (item.ThemeId == null)
                            {
                                item.ThemeId = item.Id;
                            }
                            item.CameraInfo.ThemeId = item.ThemeId;
                            findChannelinfoResult.Add(item.CameraInfo);
                        }
                    }
                }
                if (item.CameraTrees != null && item.CameraTrees.Any())
                {
                    SetQueryResult(item.CameraTrees.ToList(), findChannelinfoResult, findGroupInfoResult, AllChannelinfoResult, AllGroupInfoResult, key);
                }
            }
        }

        public CameraInfoViewModel LoadThemeGroupsOnly()
        {
            List <LansaLin.Entities.Channelgroupinfo > groups= LansaLin.Dal.XHChannelInfoDal.GetAllCustomerGroupMsgOnly().GroupInfos;
            var newCameraTrees = new ObservableCollection<CameraInfoViewModel>();

            foreach (var groupInfo in groups)
            {
                AddGroup(groupInfo, newCameraTrees, false);
            }

            if (newCameraTrees.Count > 0)
            {
                var temp = new CameraInfoViewModel()
                {
                    ThemeId = Guid.NewGuid().ToString("N"),
                    Pid = Id,
                    Ssequence = 0,
                    type = 1,
                    CameraType = CameraEnum.Group,
                    Parent = this,
                    Name = "我的主题",
                    MyCustFlag = 0,
                    ViewType = ChannelViewType.Theme,
                    LoadCameraStatus = LoadCameraState.Finish,
                    CameraTrees = new ObservableCollection<CameraInfoViewModel>(),
                    GroupInfo = new Channelgroupinfo()
                };
                var tempList = newCameraTrees
                    .Where(c => c.MyCustFlag == 0)
                    .OrderBy(t => t.Ssequence)
                    .ToList();
                var dict = new Dictionary<string, CameraInfoViewModel>();

                foreach (var item in tempList)
                {
                    dict.Add(item.Id, item);
                }

                foreach (var item in tempList)
                {
                    if (string.IsNullOrEmpty(item.Pid))
                    {
                        item.Parent = temp;
                        item.Pid = temp.Id;
                        item.LoadCameraStatus = LoadCameraState.Finish;
                        // 打乱初始化ssequece的影响，pid为null时，置0在首位显示，须置于最前
                        temp.AddCameras(item);
                    }
                    else
                    {
                        var mp = dict[item.Pid];
                        item.Pid = mp?.Id;
                        item.Parent = mp;
                        item.LoadCameraStatus = LoadCameraState.Finish;
                        if (mp.CameraTrees == null)
                        {
                            mp.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                        }
                        mp.CameraTrees.Add(item);
                    }
                }
                return temp;
            }

            return null;
        }

        /// <summary>
        /// 根据已找到的分组逐级查找下级镜头和分组
        /// </summary>
        private static void SetFindResult(List<Channelinfo> AllChannelinfoResult, List<Channelgroupinfo> AllGroupInfoResult, List<Channelgroupinfo> findGroupsResult, List<Channelgroupinfo> tmpGroupsResult, List<Channelinfo> findCamerasResult)
        {
            var willNext = new List<Channelgroupinfo>();
            foreach (var item in tmpGroupsResult)
            {
                var camera = AllChannelinfoResult?.FindAll(c => c.Pid == item.Id);
                var group = AllGroupInfoResult?.FindAll(c => c.Parentid == item.Id);
                if (camera != null)
                {
                    findCamerasResult.AddRange(camera);
                }
                if (group != null)
                {
                    willNext.AddRange(group);
                }
            }
            if (!willNext.Any())
            {
                return;
            }
            findGroupsResult.AddRange(willNext);
            SetFindResult(AllChannelinfoResult, AllGroupInfoResult, findGroupsResult, willNext, findCamerasResult);
        }

        private static void SetFindResult(TwoGrouoInfo lstGroupInfo, List<Channelgroupinfo> findGroupsResult, List<Channelgroupinfo> tmpGroupsResult, List<Channelinfo> findCamerasResult)
        {
            var willNext = new List<Channelgroupinfo>();
            foreach (var item in tmpGroupsResult)
            {
                var camera = lstGroupInfo?.CameraInfos?.FindAll(c => c.Pid == item.Id);
                var group = lstGroupInfo?.GroupInfos?.FindAll(c => c.Parentid == item.Id);
                if (camera != null)
                {
                    findCamerasResult.AddRange(camera);
                }
                if (group != null)
                {
                    willNext.AddRange(group);
                }
            }
            if (!willNext.Any())
            {
                return;
            }
            findGroupsResult.AddRange(willNext);
            SetFindResult(lstGroupInfo, findGroupsResult, willNext, findCamerasResult);
        }

        private List<Channelgroupinfo> GetSearchGroups(List<Channelgroupinfo> groups, List<Channelinfo> filteredCameras, List<Channelgroupinfo> filteredGroups = null)
        {
            if (groups == null)
            {
                return null;
            }
            if (filteredCameras == null && filteredGroups == null)
            {
                return null;
            }
            Dictionary<string, Channelgroupinfo> groupMap = new Dictionary<string, Channelgroupinfo>();
            Dictionary<string, Channelgroupinfo> sharedGroupMap = new Dictionary<string, Channelgroupinfo>();
            foreach (Channelgroupinfo channelgroupinfo in groups)
            {
                if (channelgroupinfo.Id == null)
                {
                    continue;
                }
                if (channelgroupinfo.MyCustFlag != 1 && !groupMap.ContainsKey(channelgroupinfo.Id))
                {
                    groupMap.Add(channelgroupinfo.Id, channelgroupinfo);
                }
                else if (channelgroupinfo.MyCustFlag == 1 && !sharedGroupMap.ContainsKey(channelgroupinfo.Id))
                {
                    sharedGroupMap.Add(channelgroupinfo.Id, channelgroupinfo);
                }
            }
            List<Channelgroupinfo> result = new List<Channelgroupinfo>();
            try
            {
                if (filteredCameras != null)
                {
                    foreach (Channelinfo channelinfo in filteredCameras)
                    {
                        var pid = channelinfo.Pid;
                        if (channelinfo.MyCustFlag == 0 && groupMap.ContainsKey(channelinfo.Pid))
                        {
                            result.Add(groupMap[channelinfo.Pid]);
                            if (FilteredThemeIds.ContainsValue(pid) && !FilteredThemeIds.ContainsKey(pid))
                            {
                                FilteredThemeIds.Add(pid, groupMap[pid].Parentid);
                            }
                        }
                        if (channelinfo.MyCustFlag == 1 && sharedGroupMap.ContainsKey(channelinfo.Pid))
                        {
                            var model = sharedGroupMap[channelinfo.Pid];
                            result.Add(model);
                            if (FilteredThemeIds.ContainsValue(pid) && !FilteredThemeIds.ContainsKey(pid))
                            {
                                FilteredThemeIds.Add(pid, sharedGroupMap[pid].Parentid);
                            }
                        }
                    }
                }
                if (filteredGroups != null)
                {
                    result.AddRange(filteredGroups);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                LogHelper.Logger.Error(e);
            }

            SetGroups(result, result, groupMap, sharedGroupMap);
            return result.GroupBy(r => r.ThemeId).Select(r => r.First()).ToList();
        }

        private void SetGroups(List<Channelgroupinfo> result, List<Channelgroupinfo> tmpResult, Dictionary<string, Channelgroupinfo> groupMap, Dictionary<string, Channelgroupinfo> sharedGroupMap)
        {
            List<Channelgroupinfo> willNext = new List<Channelgroupinfo>();
            foreach (Channelgroupinfo channelgroupinfo in tmpResult)
            {
                if (channelgroupinfo == null || channelgroupinfo.Parentid == null)
                {
                    continue;
                }
                var pid = channelgroupinfo.Parentid;
                if (channelgroupinfo.MyCustFlag == 0 && groupMap.ContainsKey(pid))
                {
                    if (FilteredThemeIds.ContainsValue(pid) && !FilteredThemeIds.ContainsKey(pid))
                    {
                        FilteredThemeIds.Add(pid, groupMap[pid].Parentid);
                    }
                    willNext.Add(groupMap[pid]);
                }
                if (channelgroupinfo.MyCustFlag == 1 && sharedGroupMap.ContainsKey(pid))
                {
                    willNext.Add(sharedGroupMap[pid]);
                    if (FilteredThemeIds.ContainsValue(pid) && !FilteredThemeIds.ContainsKey(pid))
                    {
                        FilteredThemeIds.Add(pid, sharedGroupMap[pid].Parentid);
                    }
                }
            }
            if (!willNext.Any())
            {
                return;
            }
            result.AddRange(willNext);
            SetGroups(result, willNext, groupMap, sharedGroupMap);
        }

        /// <summary>
        /// 更新镜头数和在线镜头数(包括子组)
        /// </summary>
        public void UpdateCountAndOnlineCount()
        {
            UpdateCountAndOnlineCount(this);
        }

        /// <summary>
        /// 更新镜头数和在线镜头数(包括子组)
        /// </summary>
        public void UpdateCountAndOnlineCount(CameraInfoViewModel info)
        {
            if (info?.CameraTrees == null)
            {
                return;
            }

            if (!info.CameraTrees.Any())
            {
                info.Count = info.OnlineCount = 0;
                return;
            }

            foreach (var item in info.CameraTrees)
            {
                UpdateCountAndOnlineCount(item);
            }

            info.Count = info.CameraTrees.Count(c => c.CameraType != CameraEnum.Group) +
                         info.CameraTrees.Where(c => c.CameraType == CameraEnum.Group).Sum(c => c.Count);
            info.OnlineCount = info.CameraTrees.Count(c => c.CameraType != CameraEnum.Group &&
                                                                c.CameraInfo != null &&
                                                                (c.CameraInfo.CameraStatus1 == CameraStatus.Online ||
                                                                c.CameraInfo.CameraStatus1 == CameraStatus.OnlineRec)) +
                                    info.CameraTrees.Where(c => c.CameraType == CameraEnum.Group)
                                        .Sum(c => c.OnlineCount);
        }

        private CameraInfoViewModel GetModel(ObservableCollection<CameraInfoViewModel> source, string id, bool isRecursion = true)
        {
            var model = source.FirstOrDefault(v => v.Id == id);
            if (model == null && isRecursion)
            {
                foreach (var src in source)
                {
                    model = GetModel(src.CameraTrees, id, isRecursion);
                    if (model != null)
                    {
                        return model;
                    }
                }
            }
            return model;
        }

        public void ExpandAllParents()
        {
            ExpandAllParents(this, false);
        }

        private void ExpandAllParents(CameraInfoViewModel child, bool expandSelf = false)
        {
            child.IsExpanded = expandSelf;
            if (child.Parent != null)
            {
                child.Parent.IsExpanded = true;
                ExpandAllParents(child.Parent, false);
            }
        }

        /// <summary>
        /// 加载“共享主题列表”等节点
        /// </summary>
        private void LoadThemeNode(bool isLoadSearchResult = false)
        {
            var tasks = new Task[2];
            var groupModels = _themeCameraTrees.Where(c => (c.CameraType == CameraEnum.Group)).OrderBy(t => t.Ssequence).ToList();
            var cameraModels = _themeCameraTrees.Where(c => !(c.CameraType == CameraEnum.Group)).OrderBy(t => t.Ssequence).ToList();
            var groupMap = new Dictionary<string, CameraInfoViewModel>();
            var sharedGroupMap = new Dictionary<string, CameraInfoViewModel>();
            //将组解析成对应的字典
            foreach (var model in groupModels)
            {
                if (model.Id == null)
                {
                    continue;
                }
                if (model.MyCustFlag != 1 && !groupMap.ContainsKey(model.Id))
                {
                    groupMap.Add(model.Id, model);
                }
                else if (model.MyCustFlag == 1 && !sharedGroupMap.ContainsKey(model.Id))
                {
                    sharedGroupMap.Add(model.Id, model);
                }
            }
            tasks[0] = Task.Factory.StartNew(() =>
            {
                var tmpList = new List<CameraInfoViewModel>();
                foreach (var item in groupMap)
                {
                    CameraInfoViewModel model = item.Value;
                    if (isLoadSearchResult)
                    {
                        if (FilteredThemeIds.ContainsValue(model.Id))
                        {
                            model.IsExpanded = true;
                        }
                    }
                    // 第一级分组
                    if (model.Pid == null && model.MyCustFlag != 1)
                    {
                        model.Parent = _myThemeParent;
                        model.Pid = _myThemeParent?.Id;
                        model.LoadCameraStatus = LoadCameraState.Finish;

                        tmpList.Add(model);
                    }
                    else if (groupMap.Keys.Contains(model.Pid) && (model.Pid != null))
                    {
                        var parent = groupMap[model.Pid];
                        if (parent.CameraTrees == null)
                        {
                            parent.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                        }
                        model.Parent = parent;

                        model.LoadCameraStatus = LoadCameraState.Finish;
                        try
                        {
                            parent.CameraTrees.Add(model);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e);
                            throw;
                        }
                    }
                }
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (_myThemeParent != null)
                    {
                        _myThemeParent.CameraTrees = new ObservableCollection<CameraInfoViewModel>(tmpList);
                    }
                });
            });

            tasks[1] = Task.Factory.StartNew(() =>
            {
                var tmpList = new List<CameraInfoViewModel>();
                foreach (var item in sharedGroupMap)
                {
                    CameraInfoViewModel model = item.Value;
                    if (isLoadSearchResult)
                    {
                        if (FilteredThemeIds.ContainsValue(model.Id))
                        {
                            model.IsExpanded = true;
                        }
                    }
                    // 分享主题第一级分组
                    if ((model.MyCustFlag == 1 && model.Pid == null) || (model.MyCustFlag == 1 && model.Pid != null && !sharedGroupMap.Keys.Contains(model.Pid)))
                    {
                        model.Parent = _shareParent;
                        model.Pid = _shareParent?.Id;
                        model.LoadCameraStatus = LoadCameraState.Finish;
                        model.ShareGroupType = 0;

                        tmpList.Add(model);
                    }
                    else if (sharedGroupMap.Keys.Contains(model.Pid) && (model.Pid != null))
                    {
                        var parent = sharedGroupMap[model.Pid];
                        if (parent.CameraTrees == null)
                        {
                            parent.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                        }

                        model.Parent = parent;
                        model.LoadCameraStatus = LoadCameraState.Finish;

                        parent.CameraTrees.Add(model);
                        foreach (var child in parent.CameraTrees)
                        {
                            child.Parent = parent;
                            if (child.Authority == null && child.CameraType == CameraEnum.Group)
                            {
                                child.Authority = parent.Authority;
                            }
                        }
                    }
                }
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (_shareParent != null)
                    {
                        _shareParent.CameraTrees = new ObservableCollection<CameraInfoViewModel>(tmpList);
                    }
                });
            });

            try
            {
                Task.WaitAll(tasks);
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error(e);
            }

            //组链接主题镜头
            foreach (var model in cameraModels)
            {
                try
                {
                    if (!groupMap.Keys.Contains(model.Pid) && !sharedGroupMap.Keys.Contains(model.Pid))
                    {
                        continue;
                    }
                    CameraInfoViewModel parent = null;
                    if (model.MyCustFlag != 1 && groupMap.Keys.Contains(model.Pid))
                    {
                        parent = groupMap[model.Pid];
                    }
                    else if (model.MyCustFlag == 1 && sharedGroupMap.Keys.Contains(model.Pid))
                    {
                        parent = sharedGroupMap[model.Pid];
                        model.Authority = parent?.Authority;
                    }
                    if (parent == null)
                    {
                        continue;
                    }
                    if (parent.CameraTrees == null)
                    {
                        parent.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                    }

                    model.Parent = parent;
                    parent.CameraTrees.Add(model);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            this._myThemeParent.IsExpanded = true;
            this._shareParent.IsExpanded = true;
            this._tempParent.IsExpanded = true;
        }

        public void CreateThemeParent()
        {
            //创建第一层"我的主题" "分享主题" 树
            ObservableCollection<CameraInfoViewModel> tempThemeTrees = new ObservableCollection<CameraInfoViewModel>();
            var myThemeThemeId = Guid.NewGuid().ToString("N");
            _myThemeParent = new CameraInfoViewModel()
            {
                ThemeId = myThemeThemeId,
                Pid = Id,
                Ssequence = 0,
                type = 1,
                CameraType = CameraEnum.Group,
                Parent = this,
                Name = "我的主题",
                IsExpanded = false,
                MyCustFlag = 0,
                ViewType = ChannelViewType.Theme,
                LoadCameraStatus = LoadCameraState.Finish,
                CameraTrees = new ObservableCollection<CameraInfoViewModel>(),
                GroupInfo = new Channelgroupinfo()
            };
            tempThemeTrees.Add(this._myThemeParent);

            var shareThemeThemeId = Guid.NewGuid().ToString("N");
            _shareParent = new CameraInfoViewModel()
            {
                ThemeId = shareThemeThemeId,
                Pid = Id,
                Ssequence = 1,
                type = 1,
                CameraType = CameraEnum.Group,
                Parent = this,
                Name = "分享主题",
                IsExpanded = false,
                MyCustFlag = 1,
                ViewType = ChannelViewType.Theme,
                LoadCameraStatus = LoadCameraState.Finish,
                CameraTrees = new ObservableCollection<CameraInfoViewModel>(),
                GroupInfo = new Channelgroupinfo()
            };
            tempThemeTrees.Add(this._shareParent);

            if (this._tempParent == null)
            {
                var tempThemeThemeId = Guid.NewGuid().ToString("N");
                _tempParent = new CameraInfoViewModel()
                {
                    ThemeId = tempThemeThemeId,
                    Pid = Id,
                    Ssequence = int.MaxValue,
                    type = 1,
                    CameraType = CameraEnum.Group,
                    Parent = this,
                    Name = "临时主题",
                    IsExpanded = false,
                    MyCustFlag = 2,
                    ViewType = ChannelViewType.Theme,
                    LoadCameraStatus = LoadCameraState.Finish,
                    CameraTrees = new ObservableCollection<CameraInfoViewModel>(),
                    GroupInfo = new Channelgroupinfo()
                };
            }
            tempThemeTrees.Add(this._tempParent);

            Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                this.CameraTrees = tempThemeTrees;
            });
        }

        private void LoadThemeGroup(Channelgroupinfo groupInfo)
        {
            var pidDict = new Dictionary<string, List<Channelinfo>>();
            if (groupInfo?.CameraInfos == null)
            {
                return;
            }
            foreach (Channelinfo camera in groupInfo.CameraInfos)
            {
                if (camera.Pid != null)
                {
                    if (pidDict.ContainsKey(camera.Pid))
                    {
                        pidDict[camera.Pid].Add(camera);
                    }
                    else
                    {
                        pidDict.Add(camera.Pid, new List<Channelinfo> { camera });
                    }
                }
            }
            if (groupInfo?.GroupInfos == null)
            {
                return;
            }
            foreach (Channelgroupinfo group in groupInfo.GroupInfos)
            {
                if (pidDict.ContainsKey(group.Id))
                {
                    List<Channelinfo> list = pidDict[group.Id];
                    if (list != null)
                    {
                        group.CameraInfos = list;
                    }
                }
            }
        }

        private string _twoGroupListUrl
        {
            get
            {
                if (ChannelViewToBoolConverter.Instance.ChannelViewType == ChannelViewType.TechnologyIntegrationView)
                {
                    return PririBexRequestUrl.GetHttpUri() + PririBexRequestUrl.AAAUriPrefix + "/channel/getAllKeyPointPoiProto.do";
                }
                else
                {
                    return PririBexRequestUrl.GetPlatformListRequestUri;
                }
            }
        }
        public long LoadEquipmentCameras()
        {
            return Load(_twoGroupListUrl);
        }

        public long LoadSearchCameras()
        {
            if (ChannelViewToBoolConverter.Instance.ChannelViewType == ChannelViewType.Theme)
            {
                return 0;
            }
            return LoadSearch(_twoGroupListUrl);
        }

        public long LoadTechnologyIntegrationSearchCameras()
        {
            var url = PririBexRequestUrl.GetTechnologyIntegrationCamerasUri;
            return LoadSearch(url);
        }

        private long LoadSearch(string url)
        {
            if (this.GroupInfo == null)
            {
                this.GroupInfo = new Channelgroupinfo();
                this._isFirstLoad = true;
                this.OptionState = DataRowState.Added;
            }
            TwoGrouoInfo lstGroupInfo = new TwoGrouoInfo();

            try
            {
                lstGroupInfo = XHChannelInfoDal.AsyncGetTwoGroupList(this.GroupInfo, 1, TreeViewHelper.ShowRowNum, url, TreeViewFilter.Instance.Keyword?.Trim(),
                TreeViewFilter.Instance.Constcategoryid, TreeViewFilter.Instance.Cameraquality, TreeViewFilter.Instance.CameraType) ?? new TwoGrouoInfo();

                this.GroupInfo.CameraInfos = lstGroupInfo.CameraInfos;
                this.GroupInfo.GroupInfos = lstGroupInfo.GroupInfos;
                LoadCamerasCompelete((lstGroupInfo.Count == 1 || string.IsNullOrEmpty(this.GroupInfo.Id)), false);
            }
            catch(Exception e)
            {
                log.Error("加载镜头发生错误，错误信息" + e.Message, e);
            }

            return lstGroupInfo.Count;
        }

        public long LoadThemeSearch(List<CameraInfoViewModel> resource)
        {
            if (this.GroupInfo == null)
            {
                this.GroupInfo = new Channelgroupinfo();
                this._isFirstLoad = true;
            }

            if (resource != null && resource.Any())
            {
                var item = resource.FirstOrDefault(s => s.MyCustFlag == 2);
                if (item != null)
                {
                    resource.Remove(item);
                }
            }
            return LoadThemeSearchCameras(resource);
        }

        public List<Channelinfo> SearchChannel(bool isPlugin)
        {
            string url = isPlugin ? Service.Commons.PririBexRequestUrl.GetTechnologyIntegrationCamerasUri : _twoGroupListUrl;
            if (ChannelViewToBoolConverter.Instance.ChannelViewType == ChannelViewType.Theme)
            {
                var lstGroupInfo = XHChannelInfoDal.GetAllCustomerGroupMsg();
                string keyword = TreeViewFilter.Instance.Keyword ?? "";
                return lstGroupInfo?.CameraInfos?.Where(c =>
                    c.Name?.Contains(keyword.Trim()) == true || c.Alias?.Contains(keyword.Trim()) == true ||
                    c.Channelcode?.Contains(keyword.Trim()) == true || c.GB_Code?.Contains(keyword.Trim()) == true)
                    .ToList();
            }
            var searchResult = XHChannelInfoDal.SearchCameras(url, TreeViewFilter.Instance.Keyword?.Trim(),
                TreeViewFilter.Instance.Constcategoryid, TreeViewFilter.Instance.Cameraquality, TreeViewFilter.Instance.CameraType, (isPlugin ? SearchCameraType : 1));
            return searchResult;
        }

        /// <summary>
        /// 只适用于末级的点
        /// </summary>
        private long LoadPoiCameras()
        {
            try
            {
                if (this._loadPoiCamera != LoadCameraState.Initial)
                {
                    return 0;
                }
                this._loadPoiCamera = LoadCameraState.Loading;
                if (CameraInfoViewModel._loadPoiGroup == LoadCameraState.Initial)
                {
                    this.GroupInfo.Id = "0";
                    CameraInfoViewModel._loadPoiGroup = LoadCameraState.Loading;
                    CameraInfoViewModel._allPoiGroupList = XHChannelInfoDal.GetAllPoiGroupList();
                    CameraInfoViewModel._loadPoiGroup = LoadCameraState.Finish;
                }

                if (CameraInfoViewModel._allPoiGroupList == null)
                {
                    return 0;
                }
                this.GroupInfo.GroupInfos = CameraInfoViewModel._allPoiGroupList.Where(p => !string.IsNullOrEmpty(p.Parentid) && p.Parentid == this.GroupInfo.Id).ToList();
                this.GroupInfo.CameraInfos = XHChannelInfoDal.GetPoiCameras(this.GroupInfo.Id);

                this._loadPoiCamera = LoadCameraState.Finish;
                this.LoadCamerasCompelete();
            }
            catch (Exception e)
            {
                log.Error("LoadPoiCameras方法：" + e.Message, e);
                if (CameraInfoViewModel._loadPoiGroup == LoadCameraState.Loading)
                {
                    CameraInfoViewModel._loadPoiGroup = LoadCameraState.Initial;
                }
                if (this._loadPoiCamera == LoadCameraState.Loading)
                {
                    this._loadPoiCamera = LoadCameraState.Initial;
                }
            }
            return this._rowCount;
        }

        private long LoadTechnologyIntegrationCameras()
        {
            var url = PririBexRequestUrl.GetTechnologyIntegrationCamerasUri;
            return Load(url);
        }

        private long _rowCount = 0;

        private long Load(string url)
        {
            try
            {
                IsShowProgressBar = true;
                var twoGrouoInfo = XHChannelInfoDal.AsyncGetTwoGroupList(this.GroupInfo, 1, TreeViewHelper.ShowRowNum, url, "", 0, 0, 0) ?? new TwoGrouoInfo();
                this.GroupInfo.CameraInfos = twoGrouoInfo.CameraInfos;
                this.GroupInfo.GroupInfos = twoGrouoInfo.GroupInfos;
                _rowCount = twoGrouoInfo.Count;
                LoadCamerasCompelete(this._isFirstLoad);
                IsShowProgressBar = false;
            }
            catch (Exception e)
            {
                log.Error("加载镜头发生错误，错误信息" + e.Message, e);
            }
            finally
            {
                IsShowProgressBar = false;
            }
            return this._rowCount;
        }


        private void AddCameras(CameraInfoViewModel newCamera)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (CameraTrees != null && newCamera != null)
                {
                    CameraTrees.Add(newCamera);
                }
            });
        }

        protected void AddGroup(Channelgroupinfo groupInfo,
            ObservableCollection<CameraInfoViewModel> newCameraTrees, bool isExpanded = false)
        {
            var newCameraInfo = new CameraInfoViewModel(ViewType);
            newCameraInfo.Parent = this;
            newCameraInfo.GroupInfo = groupInfo;
            newCameraInfo.Name = string.IsNullOrEmpty(groupInfo.Groupname.Trim()) ? "空" : groupInfo.Groupname;
            newCameraInfo.Alias = newCameraInfo.Name;
            newCameraInfo.CodeName = newCameraInfo.Name;
            newCameraInfo.Count = groupInfo.Count;
            newCameraInfo.OnlineCount = groupInfo.OnlineCount;
            newCameraInfo.IsMobileItem = newCameraInfo.Name.Trim().StartsWith("移动视频") || newCameraInfo.Parent.IsMobileItem;
            newCameraInfo.IsMobileItemChecked = newCameraInfo.Parent.IsMobileItemChecked;
            newCameraInfo.CameraType = CameraEnum.Group;
            newCameraInfo.Ssequence = groupInfo.ssequence;
            newCameraInfo.Pid = groupInfo.Parentid;
            newCameraInfo.type = groupInfo.type;
            newCameraInfo.Id = groupInfo.Id;
            newCameraInfo.MyCustFlag = groupInfo.MyCustFlag;
            newCameraInfo.ShareUserId = groupInfo.ShareUserId;
            if (!String.IsNullOrEmpty(groupInfo.ShareUserName))
            {
                var dataAry = groupInfo.ShareUserName.Split(',');
                if (dataAry.Length == 2)
                {
                    newCameraInfo.ShareUserName = dataAry[0];
                    newCameraInfo.CreateUserName = dataAry[1];
                }
            }

            newCameraInfo.Authority = groupInfo.Authority;
            newCameraInfo.Polygon = groupInfo.Polygon;

            if (this.Checked.HasValue)
            {
                if (this.Checked.Value)
                {
                    newCameraInfo.Checked = true;
                }
            }

            // 分组下添加等待加载字段
            if (ViewType != ChannelViewType.Theme && ViewType != ChannelViewType.Search && ViewType != ChannelViewType.ThemeNoPopup)
            {
                newCameraInfo.CameraTrees.Add(new CameraInfoViewModel(ViewType)
                {
                    Name = CameraInfoViewModel.Waiting,
                    CameraType = CameraEnum.None
                });
            }

            newCameraInfo.IsExpanded = isExpanded;

            lock (_addLock)
            {
                newCameraTrees.Add(newCameraInfo);
            }
        }

        protected void AddChannel(Channelinfo channel,
            ObservableCollection<CameraInfoViewModel> newCameraTrees)
        {
            var newCameraInfo = new CameraInfoViewModel(ViewType);
            newCameraInfo.Parent = this;
            this.SetCameraType(newCameraInfo, channel);

            lock (_addLock)
            {
                newCameraTrees.Add(newCameraInfo);
            }
        }

        public CameraInfoViewModel ChannelinfoToCameraInfo(Channelinfo camera)
        {
            this.SetCameraType(this, camera);
            return this;
        }

        protected virtual void SetCameraType(CameraInfoViewModel newCamera, Channelinfo camera)
        {
            try
            {
                newCamera.Id = camera.Id;
                newCamera.ThemeId = camera.ThemeId;
                newCamera.Cameraid = camera.Cameraid;
                newCamera.Pid = camera.Pid;
                newCamera.Ssequence = camera.ssequence;
                newCamera.type = camera.type;
                newCamera.Name2 = camera.ThemeName;
                newCamera.Constcategoryid = camera.Constcategoryid;
                newCamera.Cameraquality = camera.cameraquality;
                newCamera.CameraInfo = camera;
                newCamera.Name = string.IsNullOrEmpty(camera.Channelname) ? "空" : camera.Channelname;
                newCamera.Alias = string.IsNullOrEmpty(camera.Alias) ? (string.IsNullOrEmpty(camera.Channelname) ? "空" : camera.Channelname) : camera.Alias;

                var channelcode = string.IsNullOrEmpty(camera.Channelcode) ? "" : ("[" + camera.Channelcode + "]");
                var channelname = string.IsNullOrEmpty(camera.Channelname) ? "空" : camera.Channelname;
                newCamera.CodeName = channelcode + channelname;
                newCamera.IsMobileItem = camera.Mdev_type == MdevType.PatrolCarCamera;
                newCamera.IsMobileItemChecked = newCamera.Parent != null ? newCamera.Parent.IsMobileItemChecked : false;
                newCamera.CameraKind = camera.CameraType;
                newCamera.MyCustFlag = camera.MyCustFlag;
                newCamera.Icon_CameraPoliceType = camera.Icon_CameraPoliceType;
                newCamera.Icon_Dev_Type_Id = camera.Icon_Dev_Type_Id;
                newCamera.Icon_Cameratype = camera.Icon_Cameratype;
                newCamera.Icon_ConstcategoryId = camera.Icon_ConstcategoryId;
                newCamera.Icon_CameraStatus = camera.Icon_CameraStatus;
                newCamera.Icon_Location_Type = camera.Icon_Location_Type;
                newCamera.Icon_Cameraquality = camera.Icon_Cameraquality;
                newCamera.MDevType = camera.mdev_type;
                newCamera.IsPlaying = PlayingCameraManager.IsPlaying(camera);

                switch (camera.CameraType)
                {
                    case Entities.CameraType.HD:
                        switch (camera.CameraStatus1)
                        {
                            case CameraStatus.Online:
                                newCamera.CameraType = CameraEnum.HdOnline;
                                break;
                            case CameraStatus.OnlineRec:
                                newCamera.CameraType = CameraEnum.HdOnlineRec;
                                break;
                            case CameraStatus.Forbidden:
                            case CameraStatus.Other:
                            default:
                                newCamera.CameraType = CameraEnum.HdFail;
                                break;
                        }
                        break;
                    case Entities.CameraType.HDGuardBall:
                        switch (camera.CameraStatus1)
                        {
                            case CameraStatus.Online:
                                newCamera.CameraType = CameraEnum.HdGuardBallOnline;
                                break;
                            case CameraStatus.OnlineRec:
                                newCamera.CameraType = CameraEnum.HdGuardBallOnlineRec;
                                break;
                            case CameraStatus.Forbidden:
                            case CameraStatus.Other:
                            default:
                                newCamera.CameraType = CameraEnum.HdGuardBallFail;
                                break;
                        }
                        break;
                    case Entities.CameraType.None:
                    case Entities.CameraType.Client:
                    case Entities.CameraType.Server:
                    case Entities.CameraType.EquipmentCamera:
                        switch (camera.CameraStatus1)
                        {
                            case CameraStatus.Online:
                                newCamera.CameraType = CameraEnum.Online;
                                break;
                            case CameraStatus.OnlineRec:
                                newCamera.CameraType = CameraEnum.OnlineRec;
                                break;
                            default:
                                newCamera.CameraType = CameraEnum.Fail;
                                break;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                log.Error("SetCameraType：" + e.Message, e);
            }
        }

        public void RemoveCameraTreesByWait()
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                if (CameraTrees != null && CameraTrees.Count > 0 && CameraTrees[0].Name == Waiting)
                {
                    CameraTrees.RemoveAt(0);
                }
            }));
        }

        public void LoadAttributeGroupCameras()
        {
            try
            {
                this.LoadCameraStatus = LoadCameraState.Finish;
                if (this.GroupInfo == null)
                {
                    this.GroupInfo = new Channelgroupinfo();
                    this.GroupInfo.Id = "0";
                }

                List<Channelgroupinfo> lstGroupInfo = new List<Channelgroupinfo>
                { 
                    new Channelgroupinfo(){Groupname = "枪弹室"},
                    new Channelgroupinfo(){Groupname = "户政室"},
                    new Channelgroupinfo(){Groupname = "接警中心"},
                    new Channelgroupinfo(){Groupname = "档案室"},
                    new Channelgroupinfo(){Groupname = "会议室"}
                };
                this.GroupInfo.GroupInfos = lstGroupInfo;
                if (lstGroupInfo != null && lstGroupInfo.Count > 0)
                {
                    List<CameraInfoViewModel> nwAddCameraInfoViewModel = new List<CameraInfoViewModel>();
                    foreach (Channelgroupinfo groupInfo in lstGroupInfo)
                    {
                        bool hadLoad = false;
                        foreach (var item in this.CameraTrees)
                        {
                            if (item.GroupInfo != null && item.GroupInfo.Id == groupInfo.Id)
                            {
                                hadLoad = true;
                                break;
                            }
                        }
                        if (!hadLoad)
                        {
                            var newCameraInfo = new CameraInfoViewModel(ViewType);
                            newCameraInfo.GroupInfo = groupInfo;
                            newCameraInfo.Name = string.IsNullOrEmpty(groupInfo.Groupname) ? "空" : groupInfo.Groupname;
                            newCameraInfo.CameraType = CameraEnum.Group;
                            nwAddCameraInfoViewModel.Add(newCameraInfo);
                        }
                    }

                    Application.Current.Dispatcher.Invoke(() =>
                   {
                       foreach (var cameraGruop in nwAddCameraInfoViewModel)
                       {
                           this.CameraTrees.Add(cameraGruop);

                           List<Channelinfo> fakeCameras = new List<Channelinfo>();
                           switch (cameraGruop.Name)
                           {
                               case "枪弹室":
                                   fakeCameras.AddRange(new Channelinfo[]
                                   {
                                    new Channelinfo(){Name="示例公安局枪库1",DvrType="海康平台",Id="aedba41035764ddcafeab54ec530fe17",Isptz=1,SDKID="16011302001310014162"},
                                    new Channelinfo(){Name="示例公安局枪库2",DvrType="海康平台",Id="ca6a21eac9264bdc802de7addbab723d",Isptz=1,SDKID="16011302001310014315"},
                                    new Channelinfo(){Name="示例公安局弹库1",DvrType="海康平台",Id="481176b347cb4a89ae601405a7127d92",Isptz=1,SDKID="16011302001310014416"},
                                    new Channelinfo(){Name="示例公安局弹库2",DvrType="海康平台",Id="081e35cdaf0c4540bcf8b4da307dd911",Isptz=1,SDKID="16011302001310014518"},
                                    new Channelinfo(){Name="第一所弹库",DvrType="海康平台",Id="73216bc682fe47ce8a33a18664dda87b",Isptz=1,SDKID="15050710001310010723"},
                                    new Channelinfo(){Name="第一所枪库",DvrType="海康平台",Id="400c732c11fc46beb8392dc02eba5222",Isptz=1,SDKID="15050710001310010674"},
                                    new Channelinfo(){Name="第二所弹库",DvrType="海康平台",Id="4e4aff3aac2f43f58244c0540d4047af",Isptz=1,SDKID="15050711001310010584"},
                                    new Channelinfo(){Name="第二所枪库",DvrType="海康平台",Id="31e9b7513dc04dffb9d220374208c802",Isptz=1,SDKID="15050711001310010637"},
                                    });
                                   break;
                               case "户政室":
                                   fakeCameras.AddRange(new Channelinfo[]
                                   {
                                    new Channelinfo(){Name="第三派出所-户政室",DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                    new Channelinfo(){Name="第四派出所-户政室",DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                    new Channelinfo(){Name="第五派出所-户政室",DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                    new Channelinfo(){Name="第六派出所-户政室",DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                    new Channelinfo(){Name="第七派出所-户政室",DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                    new Channelinfo(){Name="第八派出所-户政室",DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                    new Channelinfo(){Name="第九派出所-户政室",DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                    new Channelinfo(){Name="第十派出所-户政室",DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   });
                                   break;
                               case "接警中心":
                                   fakeCameras.AddRange(new Channelinfo[]
                                   {
                                   new Channelinfo(){Name="第十一派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第十二派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第十三派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第十四派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第十五派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第十六派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第十七派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第十八派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   });
                                   break;
                               case "档案室":
                                   fakeCameras.AddRange(new Channelinfo[]
                                   {
                                   new Channelinfo(){Name="第一派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="示例派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第十九派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十一派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十二派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十三派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十四派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   });
                                   break;
                               case "会议室":
                                   fakeCameras.AddRange(new Channelinfo[]
                                   {
                                   new Channelinfo(){Name="第二十五派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十六派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十七派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十八派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第二十九派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   new Channelinfo(){Name="第三十派出所-"+cameraGruop.Name,DvrType="海康",Id="d988521c3797478f8e00b114c0b1fed9",Isptz=1},
                                   });
                                   break;
                           }

                           List<CameraInfoViewModel> nwCameraInfoViewModels = new List<CameraInfoViewModel>();
                           foreach (var fakeCamera in fakeCameras)
                           {
                               bool hadLoad = false;
                               foreach (var item in this.CameraTrees)
                               {
                                   if (item.CameraInfo != null && item.CameraInfo.Id == fakeCamera.Id)
                                   {
                                       hadLoad = true;
                                       break;
                                   }
                               }
                               if (!hadLoad)
                               {
                                   var cameraInfoViewModel =
                                       new CameraInfoViewModel(ViewType);
                                   cameraInfoViewModel.CameraInfo = fakeCamera;
                                   cameraInfoViewModel.Name = string.IsNullOrEmpty(fakeCamera.Channelname) ? "空" : fakeCamera.Channelname;
                                   if (fakeCamera.CameraType == Entities.CameraType.HD)
                                   {
                                       cameraInfoViewModel.CameraType = CameraEnum.HdOnline;
                                   }
                                   else
                                   {
                                       cameraInfoViewModel.CameraType = CameraEnum.Online;
                                   }
                                   nwCameraInfoViewModels.Add(cameraInfoViewModel);
                               }
                           }

                           Application.Current.Dispatcher.Invoke(() =>
                           {
                               cameraGruop.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                           });
                       }
                   });
                }
                if (this.CameraTrees[0].Name == Waiting)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        this.CameraTrees.RemoveAt(0);
                    });
                }
            }
            catch (Exception e)
            {
                log.Error("加载镜头发生错误，错误信息" + e.Message, e);
                throw;
            }
        }

        public CameraInfoViewModel ShallowCopy(ChannelViewType newType)
        {
            return new CameraInfoViewModel()
            {
                CameraKind = this.CameraKind,
                CameraType = this.CameraType,
                Cameraid = this.Cameraid,
                ChannelGroupId = this.ChannelGroupId,
                Cameraquality = this.Cameraquality,
                Constcategoryid = this.Constcategoryid,
                EditRenameValue = this.EditRenameValue,
                EditorMode = this.EditorMode,
                Id = this.Id,
                ThemeId = this.ThemeId,
                ViewType = newType,
                IsExpanded = this.IsExpanded,
                IsChecked = this.IsChecked,
                IsSelected = this.IsSelected,
                IsLoadTheme = this.IsLoadTheme,
                IsMobileItem = this.IsMobileItem,
                IsMobileItemChecked = this.IsMobileItemChecked,
                IsPlaying = false,
                IsThemeSelected = this.IsThemeSelected,
                LoadCameraStatus = this.LoadCameraStatus,
                MyCustFlag = this.MyCustFlag,
                Name = this.Name,
                Alias = this.Alias,
                CodeName = this.CodeName,
                Name2 = this.Name2,
                OptionState = this.OptionState,
                Pid = this.Pid,
                Ssequence = this.Ssequence,
                ShowCheckbox = this.ShowCheckbox,
                SearchCameraType = this.SearchCameraType,
                WaitLoadCameras = this.WaitLoadCameras,
                type = this.type,
                Icon_CameraPoliceType = this.Icon_CameraPoliceType,
                Icon_Dev_Type_Id = this.Icon_Dev_Type_Id,
                Icon_Cameratype = this.Icon_Cameratype,
                Icon_ConstcategoryId = this.Icon_ConstcategoryId,
                Icon_CameraStatus = this.Icon_CameraStatus,
                Icon_Location_Type = this.Icon_Location_Type,
                Icon_Cameraquality = this.Icon_Cameraquality,
                MDevType = this.MDevType
            };
        }
        public CameraInfoViewModel ShallowCopyGroup(ChannelViewType newType)
        {
            return new CameraInfoViewModel()
            {
                CameraKind = this.CameraKind,
                CameraType = this.CameraType,
                Cameraid = this.Cameraid,
                ChannelGroupId = this.ChannelGroupId,
                Cameraquality = this.Cameraquality,
                Constcategoryid = this.Constcategoryid,
                EditRenameValue = this.EditRenameValue,
                EditorMode = this.EditorMode,
                Id = this.Id,
                ThemeId = this.ThemeId,
                ViewType = newType,
                IsChecked = this.IsChecked,
                IsSelected = this.IsSelected,
                IsLoadTheme = this.IsLoadTheme,
                IsMobileItem = this.IsMobileItem,
                IsMobileItemChecked = this.IsMobileItemChecked,
                IsPlaying = false,
                IsThemeSelected = this.IsThemeSelected,
                LoadCameraStatus = this.LoadCameraStatus,
                MyCustFlag = this.MyCustFlag,
                Name = this.Name,
                Alias = this.Alias,
                CodeName = this.CodeName,
                Name2 = this.Name2,
                OptionState = this.OptionState,
                Pid = this.Pid,
                Ssequence = this.Ssequence,
                ShowCheckbox = this.ShowCheckbox,
                SearchCameraType = this.SearchCameraType,
                WaitLoadCameras = this.WaitLoadCameras,
                type = this.type,
                Icon_CameraPoliceType = this.Icon_CameraPoliceType,
                Icon_Dev_Type_Id = this.Icon_Dev_Type_Id,
                Icon_Cameratype = this.Icon_Cameratype,
                Icon_ConstcategoryId = this.Icon_ConstcategoryId,
                Icon_CameraStatus = this.Icon_CameraStatus,
                Icon_Location_Type = this.Icon_Location_Type,
                Icon_Cameraquality = this.Icon_Cameraquality,
                MDevType = this.MDevType
            };
        }


        public IList<CameraInfoViewModel> GetCameraInfos(Predicate<CameraInfoViewModel> predicate)
        {
            try
            {
                List<CameraInfoViewModel> result = new List<CameraInfoViewModel>();
                if (predicate(this))
                {
                    result.Add(this);
                }
                if (this.CameraTrees != null && this.CameraTrees.Count > 0)
                {
                    foreach (var item in this.CameraTrees)
                    {
                        result.AddRange(item.GetCameraInfos(predicate));
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }
        public IList<CameraInfoViewModel> GetCameraInfos(Predicate<CameraInfoViewModel> predicate,
            Predicate<CameraInfoViewModel> predicate2)
        {
            try
            {
                List<CameraInfoViewModel> result = new List<CameraInfoViewModel>();
                if (predicate.Invoke(this))
                {
                    result.Add(this);
                }
                if (this.CameraTrees != null && this.CameraTrees.Count > 0)
                {
                    foreach (var item in this.CameraTrees.Where(item => predicate2.Invoke(item)))
                    {
                        result.AddRange(item.GetCameraInfos(predicate, predicate2));
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// 停止巡逻组数据重置
        /// </summary>
        public void ResetPatrolState()
        {
            this.PatrolStatus = PatrolGroupStatusEnum.None;
            this.PatrolRunType = PatrolGroupRunTypeEnum.Loop;
            this.PatrolGroup = null;
            this.PatrolHandle = 0;
            this.IsPlaying = false;
        }

        /// <summary>
        /// 获取镜头的显示方式
        /// </summary>
        /// <param name="camera"></param>
        /// <returns></returns>
        public string GetCameraDisplayName(Channelinfo camera)
        {
            if (camera == null)
                return "空";
            switch (CacheData.CameraDisplayProperty)
            {
                case (uint)CameraViewNameEnum.ChannelName:
                    if (!string.IsNullOrEmpty(camera.Channelname))
                        return camera.Channelname;
                    else
                        return "空";
                case (uint)CameraViewNameEnum.Alias:
                    if (!string.IsNullOrEmpty(camera.Alias))
                        return camera.Alias;
                    else if (!string.IsNullOrEmpty(camera.Channelname))
                        return camera.Channelname;
                    else
                        return "空";
                case (uint)CameraViewNameEnum.ChannelCode:
                    var channelcode = string.IsNullOrEmpty(camera.Channelcode) ? "" : ("[" + camera.Channelcode + "]");
                    var channelname = string.IsNullOrEmpty(camera.Channelname) ? "空" : camera.Channelname;
                    return channelcode + channelname;
                default:
                    if (!string.IsNullOrEmpty(camera.Channelname))
                        return camera.Channelname;
                    else
                        return "空";

            }

        }

        public CameraInfoViewModel SimpleCopyAll(ChannelViewType newType, bool onlyGroup)
        {
            return SimpleCopy(this, newType, onlyGroup);
        }

        private CameraInfoViewModel SimpleCopy(CameraInfoViewModel model, ChannelViewType newType, bool onlyGroup)
        {
            var newModel = new CameraInfoViewModel(newType);

            if (onlyGroup && !model.IsGroup)
            {
                return newModel;
            }
            newModel.Name = model.Name;
            newModel.Id = model.Id;
            newModel.Pid = model.Pid;
            newModel.Ssequence = model.Ssequence;
            newModel.CameraType = model.CameraType;
            newModel.ThemeId = model.ThemeId;
            newModel.Cameraid = model.Cameraid;
            newModel.type = model.type;
            newModel.CameraInfo = model.CameraInfo?.Copy();
            newModel.GroupInfo = model.GroupInfo?.ShallowCopy();
            if (model.GroupInfo != null && model.GroupInfo.CameraInfos != null)
            {
                var sourceChannelinfos = new Channelinfo[model.GroupInfo.CameraInfos.Count];
                model.GroupInfo.CameraInfos.CopyTo(sourceChannelinfos);
                newModel.GroupInfo.CameraInfos = sourceChannelinfos.ToList();
            }
            newModel.IsLoadTheme = model.IsLoadTheme;
            newModel.Count = model.Count;
            newModel.OnlineCount = model.OnlineCount;
            newModel.OptionState = model.OptionState;
            newModel.LoadCameraStatus = model.LoadCameraStatus;
            newModel.ExpandedChangedEvent = model.ExpandedChangedEvent;
            newModel.IsExpanded = model.IsExpanded;
            newModel.MyCustFlag = model.MyCustFlag;
            newModel.IsPlaying = model.IsPlaying;
            newModel.Icon_CameraPoliceType = model.Icon_CameraPoliceType;
            newModel.Icon_Dev_Type_Id = model.Icon_Dev_Type_Id;
            newModel.Icon_Cameratype = model.Icon_Cameratype;
            newModel.Icon_ConstcategoryId = model.Icon_ConstcategoryId;
            newModel.Icon_CameraStatus = model.Icon_CameraStatus;
            newModel.Icon_Location_Type = model.Icon_Location_Type;
            newModel.Icon_Cameraquality = model.Icon_Cameraquality;
            newModel.MDevType = model.MDevType;

            if (model.CameraTrees != null && model.CameraTrees.Count > 0)
            {
                newModel.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                foreach (var item in model.CameraTrees)
                {
                    if (!onlyGroup || item.IsGroup)
                    {
                        CameraInfoViewModel sub = SimpleCopy(item, newType, onlyGroup);
                        sub.Parent = newModel;
                        newModel.CameraTrees.Add(sub);
                    }
                }
            }
            /*parent需要例外，别的属性都要复制*/
            if (model.Parent != null)
            {
                newModel.Parent = model.Parent;
            }
            return newModel;
        }

        /// <summary>
        /// 将Channelinfo转换成CameraInfoViewModel
        /// </summary>
        /// <param name="channelInfo"></param>
        /// <returns></returns>
        public static CameraInfoViewModel ConvertByChannelInfo(Channelinfo channelInfo)
        {
            CameraInfoViewModel model = new CameraInfoViewModel();
            model.type = 2;
            model.Id = channelInfo.Id;
            model.ThemeId = channelInfo.ThemeId;
            model.Cameraid = channelInfo.Cameraid == null ? channelInfo.Id : channelInfo.Cameraid;
            model.Ssequence = channelInfo.ssequence;
            model.Pid = channelInfo.Pid;
            model.CameraInfo = channelInfo.Copy();
            model.Name = channelInfo.Name;
            model.Name2 = channelInfo.ThemeName;
            model.Constcategoryid = channelInfo.Constcategoryid;
            model.Cameraquality = channelInfo.cameraquality;
            model.CameraKind = channelInfo.CameraType;
            model.IsMobileItem = channelInfo.Mdev_type == MdevType.PatrolCarCamera;
            model.IsMobileItemChecked = model.Parent != null ? model.Parent.IsMobileItemChecked : false;
            switch (channelInfo.CameraType)
            {
                case Entities.CameraType.HD:
                    switch (channelInfo.CameraStatus1)
                    {
                        case CameraStatus.Online:
                            model.CameraType = CameraEnum.HdOnline;
                            break;
                        case CameraStatus.OnlineRec:
                            model.CameraType = CameraEnum.HdOnlineRec;
                            break;
                        case CameraStatus.Forbidden:
                        case CameraStatus.Other:
                        default:
                            model.CameraType = CameraEnum.HdFail;
                            break;
                    }
                    break;
                case Entities.CameraType.HDGuardBall:
                    switch (channelInfo.CameraStatus1)
                    {
                        case CameraStatus.Online:
                            model.CameraType = CameraEnum.HdGuardBallOnline;
                            break;
                        case CameraStatus.OnlineRec:
                            model.CameraType = CameraEnum.HdGuardBallOnlineRec;
                            break;
                        case CameraStatus.Forbidden:
                        case CameraStatus.Other:
                        default:
                            model.CameraType = CameraEnum.HdGuardBallFail;
                            break;
                    }
                    break;
                case Entities.CameraType.None:
                case Entities.CameraType.Client:
                case Entities.CameraType.Server:
                case Entities.CameraType.EquipmentCamera:
                    switch (channelInfo.CameraStatus1)
                    {
                        case CameraStatus.Online:
                            model.CameraType = CameraEnum.Online;
                            break;
                        case CameraStatus.OnlineRec:
                            model.CameraType = CameraEnum.OnlineRec;
                            break;
                        default:
                            model.CameraType = CameraEnum.Fail;
                            break;
                    }
                    break;
                default:
                    model.CameraType = CameraEnum.None;
                    break;
            }
            model.Icon_CameraPoliceType = channelInfo.Icon_CameraPoliceType;
            model.Icon_Dev_Type_Id = channelInfo.Icon_Dev_Type_Id;
            model.Icon_Cameratype = channelInfo.Icon_Cameratype;
            model.Icon_ConstcategoryId = channelInfo.Icon_ConstcategoryId;
            model.Icon_CameraStatus = channelInfo.Icon_CameraStatus;
            model.Icon_Location_Type = channelInfo.Icon_Location_Type;
            model.Icon_Cameraquality = channelInfo.Icon_Cameraquality;
            model.MDevType = channelInfo.mdev_type;
            model.IsPlaying = channelInfo.Icon_IsPlaying;
            return model;
        }

        /// <summary>
        /// 将CameraInfoViewModel转换成Channelinfo
        /// </summary>
        /// <param name="cameraInfo"></param>
        /// <returns></returns>
        public static Channelinfo ConvertToChannelInfo(CameraInfoViewModel cameraInfo)
        {
            Channelinfo channelInfo = new Channelinfo();
            channelInfo.type = 2;
            channelInfo.Id = cameraInfo.Id;
            channelInfo.ThemeId = cameraInfo.ThemeId;
            channelInfo.Cameraid = cameraInfo.Cameraid;
            channelInfo.ssequence = cameraInfo.Ssequence;
            channelInfo.Pid = cameraInfo.Pid;
            channelInfo.Name = cameraInfo.Name;
            channelInfo.ThemeName = cameraInfo.Name2;
            channelInfo.Constcategoryid = cameraInfo.Constcategoryid;
            channelInfo.cameraquality = cameraInfo.Cameraquality;
            channelInfo.CameraStatus1 = (CameraStatus)cameraInfo.Icon_CameraStatus;
            switch (cameraInfo.CameraType)
            {
                case CameraEnum.Online:
                case CameraEnum.OnlineRec:
                case CameraEnum.Fail:
                case CameraEnum.Forbidden:
                    channelInfo.CameraType = Entities.CameraType.EquipmentCamera;
                    break;
                case CameraEnum.HdOnline:
                case CameraEnum.HdOnlineRec:
                case CameraEnum.HdFail:
                case CameraEnum.HdForbidden:
                    channelInfo.CameraType = Entities.CameraType.HD;
                    break;
                case CameraEnum.HdGuardBallOnline:
                case CameraEnum.HdGuardBallOnlineRec:
                case CameraEnum.HdGuardBallFail:
                case CameraEnum.HdGuardBallForbidden:
                    channelInfo.CameraType = Entities.CameraType.HDGuardBall;
                    break;
                case CameraEnum.DzjgOnline:
                case CameraEnum.DzjgOnlineRec:
                case CameraEnum.DzjgFail:
                case CameraEnum.DzjgForbidden:
                    channelInfo.CameraType = Entities.CameraType.DzjgEquipment;
                    break;
                case CameraEnum.ISKIZone:
                case CameraEnum.ISKIZoneOnline:
                case CameraEnum.ISKIZoneOnlineRec:
                case CameraEnum.ISKIZoneFail:
                    channelInfo.CameraType = Entities.CameraType.Fish;
                    break;
                default:
                    channelInfo.CameraType = Entities.CameraType.None;
                    break;
            }
            channelInfo.Icon_CameraPoliceType = cameraInfo.Icon_CameraPoliceType;
            channelInfo.Icon_Dev_Type_Id = cameraInfo.Icon_Dev_Type_Id;
            channelInfo.Icon_Cameratype = cameraInfo.Icon_Cameratype;
            channelInfo.Icon_ConstcategoryId = cameraInfo.Icon_ConstcategoryId;
            channelInfo.Icon_CameraStatus = cameraInfo.Icon_CameraStatus;
            channelInfo.Icon_Location_Type = cameraInfo.Icon_Location_Type;
            channelInfo.Icon_Cameraquality = cameraInfo.Icon_Cameraquality;

            channelInfo.mdev_type = cameraInfo.MDevType;
            channelInfo.Icon_IsPlaying = cameraInfo.IsPlaying;

            return channelInfo;
        }

        /// <summary>
        /// 将Channelgroupinfo转换成CameraInfoViewModel
        /// </summary>
        /// <param name="groupInfo"></param>
        /// <returns></returns>
        public static CameraInfoViewModel ConvertByChannelGroupInfo(Channelgroupinfo groupInfo)
        {
            CameraInfoViewModel model = new CameraInfoViewModel();
            model.type = 1;
            model.GroupInfo = groupInfo;
            model.Name = string.IsNullOrEmpty(groupInfo.Groupname.Trim()) ? "空" : groupInfo.Groupname;
            model.Alias = model.Name;
            model.CodeName = model.Name;
            model.Count = groupInfo.Count;
            model.OnlineCount = groupInfo.OnlineCount;
            model.CameraType = CameraEnum.Group;
            model.Ssequence = groupInfo.ssequence;
            model.Pid = groupInfo.Parentid;
            model.Id = groupInfo.Id;
            model.ThemeId = groupInfo.ThemeId;
            model.MyCustFlag = groupInfo.MyCustFlag;
            model.ShareUserId = groupInfo.ShareUserId;
            model.ShareUserName = groupInfo.ShareUserName;
            model.Authority = groupInfo.Authority;
            model.Polygon = groupInfo.Polygon;
            model.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
            if (groupInfo.CameraInfos != null)
            {
                foreach (var item in groupInfo.CameraInfos)
                {
                    var channel = ConvertByChannelInfo(item);
                    model.CameraTrees.Add(channel);
                }
            }
            if (groupInfo.GroupInfos != null)
            {
                foreach (var item in groupInfo.GroupInfos)
                {
                    var group = ConvertByChannelGroupInfo(item);
                    model.CameraTrees.Add(group);
                }
            }

            return model;
        }

        /// <summary>
        /// 将CameraInfoViewModel转换成Channelgroupinfo
        /// </summary>
        /// <param name="cameraInfo"></param>
        /// <returns></returns>
        public static Channelgroupinfo ConvertToChannelGroupInfo(CameraInfoViewModel cameraInfo)
        {
            Channelgroupinfo groupInfo = new Channelgroupinfo();
            groupInfo.type = 1;
            groupInfo.Groupname = cameraInfo.Name;
            groupInfo.Count = cameraInfo.Count;
            groupInfo.OnlineCount = cameraInfo.OnlineCount;
            groupInfo.ssequence = cameraInfo.Ssequence;
            groupInfo.Parentid = cameraInfo.Pid;
            groupInfo.Id = cameraInfo.Id;
            groupInfo.ThemeId = cameraInfo.ThemeId;
            groupInfo.MyCustFlag = cameraInfo.MyCustFlag;
            groupInfo.ShareUserId = cameraInfo.ShareUserId;
            groupInfo.ShareUserName = cameraInfo.ShareUserName;
            groupInfo.Authority = cameraInfo.Authority;
            groupInfo.Polygon = cameraInfo.Polygon;
            groupInfo.GroupInfos = new List<Channelgroupinfo>();
            groupInfo.CameraInfos = new List<Channelinfo>();
            foreach (var item in cameraInfo.CameraTrees)
            {
                if (item.IsGroup)
                {
                    Channelgroupinfo group = ConvertToChannelGroupInfo(item);
                    groupInfo.GroupInfos.Add(group);
                }
                else
                {
                    Channelinfo channel = ConvertToChannelInfo(item);
                    groupInfo.CameraInfos.Add(channel);
                }
            }
            return groupInfo;
        }

        public List<string> GetAllHigherNodeID()
        {
            List<string> pIdList = new List<string>();
            CameraInfoViewModel tempCamera = (CameraInfoViewModel)this;
            while (tempCamera.Pid != null)
            {
                pIdList.Add(tempCamera.Pid);
                tempCamera = tempCamera.Parent;
            }
            return pIdList;
        }

        public CameraInfoViewModel SelectCameraModelByID(string id)
        {
            return GetModel(CameraTrees, id);
        }

        public bool ExistChildrenByName(string name)
        {
            var tempList = this.CameraTrees?.ToList();
            if (tempList != null)
            {
                foreach (var item in tempList)
                {
                    if (item.Name == name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool ExistCameraByID(string id)
        {
            if (this.CameraTrees != null)
            {
                foreach (var item in this.CameraTrees)
                {
                    if (!item.IsGroup && item.Id == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool ExistCameraInfoByID(string id)
        {
            var tempList = this.GroupInfo?.CameraInfos?.ToList();
            if (tempList != null)
            {
                foreach (var item in tempList)
                {
                    if (item.Id == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void AddChildren(List<CameraInfoViewModel> models, Action<CameraInfoViewModel> action)
        {
            if (this.LoadCameraStatus == LoadCameraState.Initial)
            {
                Task.Factory.StartNew(p => ThemeCameraTreeService.Instance.GetGroupNodeList(this.Id), null)
                        .ContinueWith(s =>
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                var groups = s.Result;
                                if (this.CameraTrees == null)
                                {
                                    this.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                                }
                                else
                                {
                                    this.CameraTrees.Clear();
                                }
                                if (groups != null)
                                {
                                    if (groups.Count > 0)
                                    {
                                        this.CameraTrees.AddRange(groups.Select(g =>
                                            ThemeCameraTreeService.Instance.ConverterGroup(g, this, this.ViewType, action, true)));
                                    }
                                    if (this.GroupInfo?.CameraInfos?.Count > 0)
                                    {
                                        this.CameraTrees.AddRange(this.GroupInfo.CameraInfos.Select(c =>
                                            ThemeCameraTreeService.Instance.ConverterCamera(c, this)));
                                    }

                                    foreach (var item in models)
                                    {
                                        item.Pid = this.Id;
                                        item.Parent = this;
                                        item.Ssequence = this.CameraTrees.Count;
                                        this.CameraTrees.Add(item);
                                    }
                                    this.LoadCameraStatus = LoadCameraState.Finish;
                                }
                            }));
                        });
                return;
            }
            while (this.LoadCameraStatus != LoadCameraState.Finish)
            {
                Thread.Sleep(20);
            }

            foreach (var item in models)
            {
                item.Pid = this.Id;
                item.Parent = this;
                item.Ssequence = this.CameraTrees.Count;
                this.CameraTrees.Add(item);
            }
        }

        public void AddChildren(List<CameraInfoViewModel> models)
        {
            foreach (var item in models)
            {
                item.Pid = this.Id;
                item.Parent = this;
                item.Ssequence = this.CameraTrees.Count;
                if (item.CameraInfo != null)
                {
                    item.CameraInfo.Pid = item.Pid;
                    item.CameraInfo.ThemeId = item.ThemeId;
                }
                this.CameraTrees.Add(item);
            }
        }

        /// <summary>
        /// 从资源池中加载镜头CameraInfoViewModel里面的数据
        /// </summary>
        public void LoadCameraFromSource(Action<CameraInfoViewModel> action, bool isAllLoad)
        {
            if (this.LoadCameraStatus == LoadCameraState.Initial && this.CameraType == CameraEnum.Group)
            {
                var groups = ThemeCameraTreeService.Instance.GetGroupNodeList(Id);
                if (this.CameraTrees == null)
                {
                    this.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                }
                else
                {
                    if (IsGroup)
                    {
                        this.CameraTrees.Clear();
                    }
                }
                DispatcherHelper.Invoke(() =>
                {
                    if (groups != null && groups.Count > 0)
                    {
                        this.CameraTrees.AddRange(groups.Select(g =>
                            ThemeCameraTreeService.Instance.ConverterGroup(g, this, this.ViewType,
                                action, true)));
                    }

                    if (this.GroupInfo?.CameraInfos?.Count > 0)
                    {
                        this.CameraTrees.AddRange(this.GroupInfo.CameraInfos.Select(c =>
                            ThemeCameraTreeService.Instance.ConverterCamera(c, this)));
                    }

                    this.LoadCameraStatus = LoadCameraState.Finish;
                });
            }
            if (isAllLoad)
            {
                foreach (var item in CameraTrees)
                {
                    item.LoadCameraFromSource(action, isAllLoad);
                }
            }
        }

        /// <summary>
        /// 从资源池中加载镜头CameraInfoViewModel里面的数据
        /// </summary>
        public void LoadCameraFromSource(bool isAllLoad)
        {
            if (this.LoadCameraStatus == LoadCameraState.Initial && this.CameraType == CameraEnum.Group)
            {
                var groups = ThemeCameraTreeService.Instance.GetGroupNodeList(Id);
                DispatcherHelper.Invoke(() =>
                {
                    if (this.CameraTrees == null)
                    {
                        this.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                    }
                    else
                    {
                        if (IsGroup)
                        {
                            this.CameraTrees.Clear();
                        }
                    }
                    if (groups != null && groups.Count > 0)
                    {
                        this.CameraTrees.AddRange(groups.Select(g =>
                            ThemeCameraTreeService.Instance.ConverterGroup(g, this, this.ViewType,
                                this.CameraInfoViewModelExpandedChangedEvent, true)));
                    }

                    if (this.GroupInfo?.CameraInfos?.Count > 0)
                    {
                        this.CameraTrees.AddRange(this.GroupInfo.CameraInfos.Select(c =>
                            ThemeCameraTreeService.Instance.ConverterCamera(c, this)));
                    }

                    this.LoadCameraStatus = LoadCameraState.Finish;
                });
            }
            if (isAllLoad)
            {
                foreach (var item in CameraTrees)
                {
                    item.LoadCameraFromSource(isAllLoad);
                }
            }
        }

        /// <summary>
        /// 自己的展开事件
        /// </summary>
        public void CameraInfoViewModelExpandedChangedEvent(CameraInfoViewModel obj)
        {
            if (obj.IsExpanded && obj.LoadCameraStatus == LoadCameraState.Initial && obj.IsGroup)
            {
                obj.LoadCameraStatus = LoadCameraState.Loading;

                Task.Factory.StartNew(p => ThemeCameraTreeService.Instance.GetGroupNodeList(obj.Id), null)
                    .ContinueWith(
                        s =>
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                var groups = s.Result;
                                if (obj.CameraTrees == null)
                                {
                                    obj.CameraTrees = new ObservableCollection<CameraInfoViewModel>();
                                }
                                else
                                {
                                    obj.CameraTrees.Clear();
                                }
                                if (groups != null && groups.Count > 0)
                                {
                                    obj.CameraTrees.AddRange(groups.OrderBy(item => item.ssequence).Select(g =>
                                        ThemeCameraTreeService.Instance.ConverterGroup(g, obj, obj.ViewType, this.CameraInfoViewModelExpandedChangedEvent, true)));
                                }

                                if (obj.GroupInfo?.CameraInfos?.Count > 0)
                                {
                                    obj.CameraTrees.AddRange(obj.GroupInfo.CameraInfos.OrderBy(item => item.ssequence).Select(c =>
                                        ThemeCameraTreeService.Instance.ConverterCamera(c, obj)));
                                }
                                obj.LoadCameraStatus = LoadCameraState.Finish;
                            }));
                        });
            }
        }

        public void SetExpandedChangedEvent()
        {
            this.ExpandedChangedEvent += this.CameraInfoViewModelExpandedChangedEvent;
        }

        public int CompareTo(CameraInfoViewModel obj)
        {
            if (this.type != obj.type)
            {
                return this.type.CompareTo(obj.type);
            }
            else
            {
                return this.Ssequence.CompareTo(obj.Ssequence);
            }
        }

        #endregion

        public CameraItem ToTrafficPreplanCameraItem()
        {
            return new CameraItem()
            {
                Alias = Name,
                Code = CameraInfo?.GB_Code,
                Id = Id,
                IsPlaying = false,
                CameraType = CameraType,
                Icon_CameraPoliceType = Icon_CameraPoliceType,
                Icon_Dev_Type_Id = Icon_Dev_Type_Id,
                Icon_Cameratype = Icon_Cameratype,
                Icon_ConstcategoryId = Icon_ConstcategoryId,
                Icon_CameraStatus = Icon_CameraStatus,
                Icon_Location_Type = Icon_Location_Type,
                Icon_Cameraquality = Icon_Cameraquality,
                MDevType = MDevType,
            };
        }
    }
}
