/*
 * Exposes the application's user settings as bindable properties for a settings view and keeps
 * them in step with the shared CacheData store. OnInitializeInRuntime copies each value out of
 * CacheData, and two values out of the executable's appSettings. Most change callbacks then write
 * the new value back to CacheData. Some also broadcast it through Messenger or pass it to
 * LansaLinGBServerContext. The three map flags and IsTwoNetComputer are written straight to the
 * executable's configuration file instead, and the runtime initializer finally makes sure the
 * local and upload folders exist, falling back to folders under the application base directory.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI;
using HtmlRenderer.Entities;
using HtmlRendererDemoCommon;
using log4net.Util;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq.Expressions;
using System.Timers;
using System.Windows;
using LansaLin.BaseControlLibrary.CameraTree;
using LansaLin.BaseControlLibrary.CameraTree.WorkThread;
using LansaLin.Commons;
using LansaLin.Dal;
using LansaLin.Entities;
using LansaLin.GB.ServerContext;
using LansaLin.IModule;
using LansaLin.Models;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// Property values live in the DevExpress ViewModelBase store behind GetProperty/SetProperty.
    /// SetProperty runs its change callback only when the new value differs from the stored one.
    /// Assigning a property its current value therefore never reaches CacheData, Messenger or the
    /// config file.
    /// </summary>
    public class BaseSettingViewModel : ViewModelBase
    {
        #region Ctor

        /// <summary>
        /// Created eagerly when the type is first used, so its constructor queries the data layer
        /// at that point. The constructor is public as well, and every instance keeps its own
        /// property values and its own MapType.
        /// </summary>
        public static BaseSettingViewModel Instance { get; private set; } = new BaseSettingViewModel();
        /// <summary>
        /// Opens the executable's own configuration, not a per-user one, each time an instance is
        /// built. The map and two-net handlers open their own copy instead of using this one.
        /// </summary>
        Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        public BaseSettingViewModel()
        {
            // In the designer the constructor stops here, before any data-layer call, so
            // ObsShowType stays null there.
            if (this.IsInDesignMode())
            {
                return;
            }

            // Both notice texts start hidden. Only OnMapTypeChanged and OnIsTwoNetComputerChanged
            // make them visible.
            LocalMapTextVis = Visibility.Hidden;
            TwoNetComputerTextVis = Visibility.Hidden;

            ObsShowType = new ObservableCollection<CameraTreeShowTypeContent>();
            // A fixed first entry with an empty Id always heads the list, even when the data layer
            // returns nothing.
            ObsShowType.Add(new CameraTreeShowTypeContent()
            {
                Name = "默认",
                Id = "",
                ShowType = CacheData.CameraTreeShowType,
                Desc = ""
            });
            // A null result leaves the list with just the fixed first entry. An empty result does
            // the same.
            var items = XHChannelInfoDal.GetCameraTreeShowType();
            if (items != null)
            {
                foreach (var item in items)
                {
                    // Each loaded item has its ShowType replaced with the current CacheData value,
                    // so all entries carry the same ShowType when the list is built.
                    item.ShowType = CacheData.CameraTreeShowType;
                    ObsShowType.Add(item);
                }
            }
        }

        #endregion Ctor

        #region 系统设置

        /// <summary>
        /// The service is looked up again on every access. BrowseCmd reads it twice, once for
        /// ShowDialog and once for ResultPath, so one registered service must serve both calls.
        /// </summary>
        public IFolderBrowserDialogService FolderBrowserDialogService
        {
            get { return GetService<IFolderBrowserDialogService>(); }
        }

        /// <summary>
        /// 是否锁定系统锁定时间（进入锁屏）
        /// </summary>
        public bool IsLockSystem
        {
            get { return GetProperty<bool>(() => IsLockSystem); }
            set { SetProperty(() => IsLockSystem, value, OnIsLockSystemChanged); }
        }

        /// <summary>
        /// Writes to CacheData first and then notifies. A subscriber to the IsLockSystemChanged
        /// token that reads CacheData.IsLockSystem therefore sees the new value.
        /// </summary>
        private void OnIsLockSystemChanged()
        {
            CacheData.IsLockSystem = IsLockSystem;
            RaisePropertyChanged(() => IsLockSystem);
            // The bool itself is the message, keyed by the int value of the token, so only
            // receivers registered for that token get it.
            Messenger.Default.Send(IsLockSystem, (int)MessengerTokenEnum.IsLockSystemChanged);
        }

        /// <summary>
        /// 是否开启gpu加速
        /// </summary>
        public bool IsGpuSpeedUp
        {
            get { return GetProperty<bool>(() => IsGpuSpeedUp); }
            set { SetProperty(() => IsGpuSpeedUp, value, OnIsGpuSpeedUpChanged); }
        }

        /// <summary>
        /// 是否开启gpu加速
        /// </summary>
        public bool IsGpuEnable
        {
            // Has no change callback and writes nothing to CacheData. OnInitializeInRuntime sets
            // it to true and nothing in this class changes it later.
            get { return GetProperty<bool>(() => IsGpuEnable); }
            set { SetProperty(() => IsGpuEnable, value); }
        }

        /// <summary>
        /// The server context receives the flag as an int, so true becomes 1 and false becomes 0,
        /// before CacheData is updated.
        /// </summary>
        private void OnIsGpuSpeedUpChanged()
        {
            LansaLinGBServerContext.XH_SetGUPDecodeVideoParam(IsGpuSpeedUp ? 1 : 0);
            CacheData.IsGpuSpeedUp = IsGpuSpeedUp;
            RaisePropertyChanged(() => IsGpuSpeedUp);
        }

        //0: 关闭GPU Decode Video
        //1: 开启GPU Decode Video
        //-1: 没有GPU Decode Video
        //-2: OS VERSION 小于Win 10/8
        //-3: 分辨率不是1280 * 720
        private int GetGpuDecedeVideoParam()
        {
            // Returns the server context's code unchanged. Callers must handle every negative code
            // listed above themselves.
            return LansaLinGBServerContext.XH_GetGUPDecodeVideoParam();
        }

        /// <summary>
        /// 不再提示离线
        /// </summary>
        public bool DontShowOverLoad
        {
            get { return GetProperty<bool>(() => DontShowOverLoad); }
            set { SetProperty(() => DontShowOverLoad, value, OnIsDontShowOverLoadChanged); }
        }

        private void OnIsDontShowOverLoadChanged()
        {
            // Only mirrors the flag into CacheData. No Messenger message is sent, so other views
            // see the change only when they next read CacheData.
            CacheData.DontShowOverLoad = DontShowOverLoad;
        }

        /// <summary>
        /// 不再提示截图操作窗口
        /// </summary>
        public bool DontShowImageOperateWindow
        {
            get { return GetProperty<bool>(() => DontShowImageOperateWindow); }
            set { SetProperty(() => DontShowImageOperateWindow, value, OnIsDontShowImageOperateWindowChanged); }
        }

        private void OnIsDontShowImageOperateWindowChanged()
        {
            CacheData.DontShowImageOperateWindow = DontShowImageOperateWindow;
        }

        /// <summary>
        /// 不再显示工具条
        /// </summary>
        public bool DontShowToolbar
        {
            get { return GetProperty<bool>(() => DontShowToolbar); }
            set { SetProperty(() => DontShowToolbar, value, OnIsDontShowToolbarChanged); }
        }

        private void OnIsDontShowToolbarChanged()
        {
            CacheData.DontShowToolbar = DontShowToolbar;
        }

        /// <summary>
        /// 节目窗体设置为主窗体的所有者窗体，使能够最大化，为True时离线视频中无法播放
        /// </summary>
        public bool IsWinOwnerOrTop
        {
            get { return GetProperty<bool>(() => IsWinOwnerOrTop); }
            set { SetProperty(() => IsWinOwnerOrTop, value, OnIsWinOwnerOrTopChanged); }
        }

        private void OnIsWinOwnerOrTopChanged()
        {
            // The property and the CacheData field have different names, WinOwnerOrTop in
            // CacheData, so a search for one will not find the other.
            CacheData.WinOwnerOrTop = IsWinOwnerOrTop;
        }

        /// <summary>
        /// 搜索时停止播放视频
        /// </summary>
        public bool DontShowStopPlayingVideosWhenSearch
        {
            get { return GetProperty<bool>(() => DontShowStopPlayingVideosWhenSearch); }
            set { SetProperty(() => DontShowStopPlayingVideosWhenSearch, value, OnDontShowStopPlayingVideosWhenSearchChanged); }
        }

        private void OnDontShowStopPlayingVideosWhenSearchChanged()
        {
            CacheData.DontShowStopPlayingVideosWhenSearch = DontShowStopPlayingVideosWhenSearch;
        }

        /// <summary>
        /// 锁定时间
        /// </summary>
        public decimal LockTime
        {
            get { return GetProperty<decimal>(() => LockTime); }
            set { SetProperty(() => LockTime, value, OnLockTimeChanged); }
        }

        private void OnLockTimeChanged()
        {
            // The explicit decimal-to-int cast drops the fraction toward zero, so 5.7 minutes is
            // stored as 5. A value outside the int range throws OverflowException inside the
            // setter.
            CacheData.LockTime = (int)LockTime;
            RaisePropertyChanged(() => LockTime);
        }

        /// <summary>
        /// 图片添加快速上传换后位置
        /// </summary>
        public int LocationAfterUpload
        {
            get { return GetProperty<int>(() => LocationAfterUpload); }
            set { SetProperty(() => LocationAfterUpload, value, OnLocationAfterUploadChanged); }
        }

        private void OnLocationAfterUploadChanged()
        {
            // The int is passed through with no range check. Its meaning is defined by whoever
            // reads CacheData.LocationAfterUpload.
            CacheData.LocationAfterUpload = LocationAfterUpload;
            RaisePropertyChanged(() => LocationAfterUpload);
        }

        /// <summary>
        /// 导入图片限制大小
        /// </summary>
        public int ImportMaxSize
        {
            get { return GetProperty<int>(() => ImportMaxSize); }
            set { SetProperty(() => ImportMaxSize, value, OnImportMaxSizeChanged); }
        }

        private void OnImportMaxSizeChanged()
        {
            CacheData.ImportMaxSize = ImportMaxSize;
        }

        /// <summary>
        /// 云台速度
        /// </summary>
        public uint PtzSpeed
        {
            get { return GetProperty<uint>(() => PtzSpeed); }
            set { SetProperty(() => PtzSpeed, value, OnPtzSpeedChanged); }
        }

        private void OnPtzSpeedChanged()
        {
            // Unsigned, so a negative speed cannot be stored. Any other uint, including 0, reaches
            // CacheData unchanged.
            CacheData.PtzSpeed = PtzSpeed;
        }

        /// <summary>
        /// 能否鼠标控制云台
        /// </summary>
        public bool CanMousePtzControl
        {
            get { return GetProperty<bool>(() => CanMousePtzControl); }
            set { SetProperty(() => CanMousePtzControl, value, OnCanMousePtzControlChanged); }
        }

        private void OnCanMousePtzControlChanged()
        {
            CacheData.CanMousePtzControl = CanMousePtzControl;
        }

        /// <summary>
        /// 能否使用小键盘控制云台
        /// </summary>
        public bool CanNumPadPtzControl
        {
            get { return GetProperty<bool>(() => CanNumPadPtzControl); }
            set { SetProperty(() => CanNumPadPtzControl, value, OnCanNumPadPtzControlChanged); }
        }

        private void OnCanNumPadPtzControlChanged()
        {
            CacheData.CanNumPadPtzControl = CanNumPadPtzControl;
            // Broadcast so listeners can react to the new state at once, in addition to reading
            // CacheData later.
            Messenger.Default.Send(CanNumPadPtzControl, (int)MessengerTokenEnum.CanNumPadPtzControlChanged);
        }

        /// <summary>
        /// 启动位地图中播放
        /// </summary>
        public bool AutoPlayInMap
        {
            get { return GetProperty<bool>(() => AutoPlayInMap); }
            set { SetProperty(() => AutoPlayInMap, value, OnAutoPlayInMapChanged); }
        }

        private void OnAutoPlayInMapChanged()
        {
            CacheData.AutoPlayInMap = AutoPlayInMap;
        }

        /// <summary>
        /// 自动播放到选中窗口
        /// </summary>
        public bool PlayInSelectedCell
        {
            get { return GetProperty<bool>(() => PlayInSelectedCell); }
            set { SetProperty(() => PlayInSelectedCell, value, OnPlayInSelectedCellChanged); }
        }

        private void OnPlayInSelectedCellChanged()
        {
            CacheData.PlayInSelectedCell = PlayInSelectedCell;
        }

        /// <summary>
        /// 自动播放上次退出前的视频
        /// </summary>
        public bool AutoPlayLastOpenVideo
        {
            get { return GetProperty<bool>(() => AutoPlayLastOpenVideo); }
            set { SetProperty(() => AutoPlayLastOpenVideo, value, OnAutoPlayLastOpenVideoChanged); }
        }

        private void OnAutoPlayLastOpenVideoChanged()
        {
            CacheData.AutoPlayLastOpenVideo = AutoPlayLastOpenVideo;
        }

        /// <summary>
        /// 播放最大窗口个数
        /// </summary>
        public int MaxPlayCell
        {
            get { return GetProperty<int>(() => MaxPlayCell); }
            set { SetProperty(() => MaxPlayCell, value, OnMaxPlayCellChanged); }
        }

        private void OnMaxPlayCellChanged()
        {
            // No range check here. Whatever int the view supplies is cached and sent on the
            // MaxPlayCellChanged token, zero and negatives included.
            CacheData.MaxPlayCell = MaxPlayCell;
            Messenger.Default.Send(MaxPlayCell, (int)MessengerTokenEnum.MaxPlayCellChanged);
        }

        /// <summary>
        /// 本地视频文件路径
        /// </summary>
        public string LocalVideoPath
        {
            get { return GetProperty<string>(() => LocalVideoPath); }
            set { SetProperty(() => LocalVideoPath, value, OnLocalVideoPathChanged); }
        }

        private void OnLocalVideoPathChanged()
        {
            // The path is cached as given. Folder creation happens only in OnInitializeInRuntime,
            // so a path chosen later is not checked or created by this class.
            CacheData.LocalVideoPath = LocalVideoPath;
            RaisePropertyChanged(() => LocalVideoPath);
        }

        /// <summary>
        /// 抓图文件保存路径
        /// </summary>
        public string LocalPicPath
        {
            get { return GetProperty<string>(() => LocalPicPath); }
            set { SetProperty(() => LocalPicPath, value, OnLocalPicPathChanged); }
        }

        private void OnLocalPicPathChanged()
        {
            CacheData.LocalPicPath = LocalPicPath;
            RaisePropertyChanged(() => LocalPicPath);
        }

        /// <summary>
        /// 文件下载路径
        /// </summary>
        public string LocalFilePath
        {
            get { return GetProperty<string>(() => LocalFilePath); }
            set { SetProperty(() => LocalFilePath, value, OnLocalFilePathChanged); }
        }

        private void OnLocalFilePathChanged()
        {
            CacheData.LocalFilePath = LocalFilePath;
            RaisePropertyChanged(() => LocalFilePath);
        }

        /// <summary>
        /// 交通上传视频路径
        /// </summary>
        public string TrafficeUploadVideoPath
        {
            get { return GetProperty<string>(() => TrafficeUploadVideoPath); }
            // The callback named for a file path copies TrafficeUploadVideoPath into CacheData.
            set { SetProperty(() => TrafficeUploadVideoPath, value, OnTrafficeUploadFilePathChanged); }
        }

        private void OnTrafficeUploadFilePathChanged()
        {
            CacheData.TrafficeUploadVideoPath = TrafficeUploadVideoPath;
            RaisePropertyChanged(() => TrafficeUploadVideoPath);
        }


        public string TrafficeUploadPicPath
        {
            get { return GetProperty<string>(() => TrafficeUploadPicPath); }
            // The callback named for the video path copies TrafficeUploadPicPath, so each of the
            // two upload paths updates only its own CacheData field.
            set { SetProperty(() => TrafficeUploadPicPath, value, OnTrafficeUploadVideoPathChanged); }
        }

        private void OnTrafficeUploadVideoPathChanged()
        {
            CacheData.TrafficeUploadPicPath = TrafficeUploadPicPath;
            RaisePropertyChanged(() => TrafficeUploadPicPath);
        }

        /// <summary>
        /// 抓图自动编辑
        /// </summary>
        public bool IsAutoEditBmp
        {
            get { return GetProperty<bool>(() => IsAutoEditBmp); }
            set { SetProperty(() => IsAutoEditBmp, value, OnIsAutoEditBmpChanged); }
        }

        private void OnIsAutoEditBmpChanged()
        {
            CacheData.IsAutoEditBmp = IsAutoEditBmp;
            RaisePropertyChanged(() => IsAutoEditBmp);
        }


        /// <summary>
        /// 旧超图地图显示方式
        /// </summary>
        public bool IsWebSuperMap
        {
            get { return GetProperty<bool>(() => IsWebSuperMap); }
            set
            {
                // Stored without a callback. The map-type save below runs on every true
                // assignment, even an unchanged one, and relies on the MapType check to skip
                // repeats.
                SetProperty(() => IsWebSuperMap, value);
                // Setting one flag true does not clear the other two in this class. Any
                // exclusivity between the three has to come from the view.
                if (value)
                {
                    OnMapTypeChanged("WebSuperMap");
                }

            }
        }
        /// <summary>
        /// arcgis地图显示方式
        /// </summary>
        public bool IsWebArcgisMap
        {
            get { return GetProperty<bool>(() => IsWebArcgisMap); }
            set
            {
                SetProperty(() => IsWebArcgisMap, value);
                if (value)
                {
                    OnMapTypeChanged("WebArcgisMap");
                }
            }
        }
        /// <summary>
        /// arcgis地图显示方式
        /// </summary>
        public bool IsLocalArcgisMap
        {
            get { return GetProperty<bool>(() => IsLocalArcgisMap); }
            set
            {
                SetProperty(() => IsLocalArcgisMap, value);
                if (value)
                {
                    OnMapTypeChanged("LocalArcgisMap");
                }
            }
        }

        /// <summary>
        /// Remembers the last map type saved or loaded. Setting it before a flag is raised makes
        /// the resulting OnMapTypeChanged call return early without saving.
        /// </summary>
        private string MapType { get; set; }
        /// <summary>
        /// This is reached only when one of the three map flags is set to true. Clearing a flag
        /// does nothing here. The new type is written straight to the "MapType" app setting and the
        /// config file is saved. MapType is then set to the new type, so switching back to an
        /// earlier type saves again. LocalMapTextVis is shown and never
        /// hidden again while this instance lives.
        /// </summary>
        private void OnMapTypeChanged(string value)
        {
            if (this.MapType == value)
            {
                return;
            }


            // A fresh Configuration is opened for every save. The "MapType" key must already exist
            // in appSettings, because the indexer yields null for a missing key and .Value then
            // throws.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // 修改Appsettings的属性值
            config.AppSettings.Settings["MapType"].Value = value;
            // Save writes the executable's .config file on disk. Reads through
            // ConfigurationManager.AppSettings in this process are not refreshed by this call.
            config.Save();
            this.MapType = value;

            this.LocalMapTextVis = Visibility.Visible;
        }

        /// <summary>
        /// 配置文件-设置地图选中状态
        /// </summary>
        /// <param name="value"></param>
        private void SetMapTypeCheck(string value)
        {
            // Assigned before the switch on purpose. For "WebArcgisMap", MapType becomes
            // "WebArcgisMap", IsWebArcgisMap = true calls OnMapTypeChanged("WebArcgisMap"), and
            // that returns early, so loading does not rewrite the config.
            MapType = value;

            switch (value)
            {
                case "WebSuperMap": this.IsWebSuperMap = true; break;
                case "WebArcgisMap": this.IsWebArcgisMap = true; break;
                case "LocalArcgisMap": this.IsLocalArcgisMap = true; break;
                // A null or unknown value, for example "Foo", leaves MapType as "Foo".
                // IsWebSuperMap = true then calls OnMapTypeChanged("WebSuperMap"), which differs,
                // so "WebSuperMap" is saved to the config and LocalMapTextVis becomes Visible
                // during loading.
                default: this.IsWebSuperMap = true; break;
            }
        }

        /// <summary>
        /// Set to Hidden in the constructor and to Visible by OnMapTypeChanged. Nothing else here
        /// writes it.
        /// </summary>
        public Visibility LocalMapTextVis
        {
            get { return GetProperty<Visibility>(() => LocalMapTextVis); }
            set { SetProperty(() => LocalMapTextVis, value); }
        }

        public Visibility TwoNetComputerTextVis
        {
            get { return GetProperty<Visibility>(() => TwoNetComputerTextVis); }
            set { SetProperty(() => TwoNetComputerTextVis, value); }
        }

        /// <summary>
        /// 是否开启模拟外网报警
        /// </summary>
        public bool IsTwoNetComputer
        {
            get { return GetProperty<bool>(() => IsTwoNetComputer); }
            set { SetProperty(() => IsTwoNetComputer, value, OnIsTwoNetComputerChanged); }
        }

        private void OnIsTwoNetComputerChanged()
        {
            // Same pattern as OnMapTypeChanged. The "IsTwoNetComputer" key must already exist, and
            // the value is stored as bool.ToString() text, "True" or "False", which Boolean.Parse
            // accepts when loading.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // 修改Appsettings的属性值
            config.AppSettings.Settings["IsTwoNetComputer"].Value = IsTwoNetComputer.ToString();
            config.Save();

            RaisePropertyChanged(() => IsTwoNetComputer);

            // The text is made visible on any change of the flag, either way, and this class never
            // hides it again.
            this.TwoNetComputerTextVis = Visibility.Visible;
        }

        public bool IsMajorMapEnabled
        {
            get { return GetProperty<bool>(() => IsMajorMapEnabled); }
            set { SetProperty(() => IsMajorMapEnabled, value); }
        }

        public bool IsMultiScreenMap
        {
            get { return GetProperty<bool>(() => IsMultiScreenMap); }
            set
            {
                // The lambda captures the incoming value, so CacheData receives exactly what was
                // assigned, and only when it differs from the stored value.
                SetProperty(() => IsMultiScreenMap, value, () => { CacheData.IsMultiScreenMap = value; });
            }
        }

        public bool IsRememberScreenMap
        {
            get { return GetProperty<bool>(() => IsRememberScreenMap); }
            set
            {
                SetProperty(() => IsRememberScreenMap, value, () => { CacheData.IsRememberScreenMap = value; });
            }
        }

        public bool IsRememberScreenVgis
        {
            get { return GetProperty<bool>(() => IsRememberScreenVgis); }
            set
            {
                SetProperty(() => IsRememberScreenVgis, value, () => { CacheData.IsRememberScreenVgis = value; });
            }
        }

        public bool isWindowXpWater
        {
            get { return GetProperty<bool>(() => isWindowXpWater); }
            set
            {
                // The lower-case property name matches the CacheData field of the same name, which
                // the callback copies.
                SetProperty(() => isWindowXpWater, value, OnisWindowXpWaterChanged);
            }
        }

        private void OnisWindowXpWaterChanged()
        {
            CacheData.isWindowXpWater = isWindowXpWater;
            RaisePropertyChanged(() => isWindowXpWater);
        }

        /// <summary>
        /// 向前录像时间：秒
        /// </summary>
        public uint FastPlayTime
        {
            get { return GetProperty<uint>(() => FastPlayTime); }
            set { SetProperty(() => FastPlayTime, value, OnFastPlayTimeChanged); }
        }

        private void OnFastPlayTimeChanged()
        {
            // A uint count of seconds, per the summary above. No upper bound is applied before it
            // reaches CacheData.
            CacheData.FastPlayTime = FastPlayTime;
            RaisePropertyChanged(() => FastPlayTime);
        }

        /// <summary>
        /// 视频窗口等比例缩放
        /// </summary>
        public bool IsAutoViewScale
        {
            get { return GetProperty<bool>(() => IsAutoViewScale); }
            set { SetProperty(() => IsAutoViewScale, value, OnIsAutoViewScaleChanged); }
        }

        private void OnIsAutoViewScaleChanged()
        {
            CacheData.IsAutoViewScale = IsAutoViewScale;
        }

        /// <summary>
        /// 视频窗口统一缩放
        /// </summary>
        public bool IsUniformScale
        {
            get { return GetProperty<bool>(() => IsUniformScale); }
            set { SetProperty(() => IsUniformScale, value, OnIsUniformScaleChanged); }
        }

        private void OnIsUniformScaleChanged()
        {
            CacheData.IsUniformScale = IsUniformScale;
        }

        /// <summary>
        /// 拼图覆盖配置
        /// </summary>
        public bool IsMergeImageOverride
        {
            get { return GetProperty<bool>(() => IsMergeImageOverride); }
            set { SetProperty(() => IsMergeImageOverride, value, () => { CacheData.IsMergeImageOverride = value; }); }
        }

        /// <summary>
        /// 实时预览窗口默认画分数
        /// </summary>
        public int RealPlayWindowDefaultCellCount
        {
            get { return GetProperty<int>(() => RealPlayWindowDefaultCellCount); }
            set { SetProperty(() => RealPlayWindowDefaultCellCount, value, OnRealPlayWindowDefaultCellCountChanged); }
        }

        private void OnRealPlayWindowDefaultCellCountChanged()
        {
            CacheData.RealPlayWindowDefaultCellCount = RealPlayWindowDefaultCellCount;
        }

        /// <summary>
        /// 地图上定位点击视频时，程序自动定位在目录树对应节点上
        /// </summary>
        public bool FocusThemeNodeByCameraId
        {
            get { return GetProperty<bool>(() => FocusThemeNodeByCameraId); }
            set { SetProperty(() => FocusThemeNodeByCameraId, value, OnFocusThemeNodeByCameraIdChanged); }
        }

        private void OnFocusThemeNodeByCameraIdChanged()
        {
            CacheData.FocusThemeNodeByCameraId = FocusThemeNodeByCameraId;
        }

        /// <summary>
        /// 显示CPU/RAM信息
        /// </summary>
        public bool ShowCpuRamInfo
        {
            get { return GetProperty<bool>(() => ShowCpuRamInfo); }
            set { SetProperty(() => ShowCpuRamInfo, value, OnShowCpuRamInfoChanged); }
        }

        private void OnShowCpuRamInfoChanged()
        {
            CacheData.ShowCpuRamInfo = ShowCpuRamInfo;
            RaisePropertyChanged(() => ShowCpuRamInfo);
        }

        /// <summary>
        /// 窗口关闭后自动切换模块
        /// </summary>
        public bool SwitchViewAfterClose
        {
            get { return GetProperty<bool>(() => SwitchViewAfterClose); }
            set { SetProperty(() => SwitchViewAfterClose, value, OnSwitchViewAfterCloseChanged); }
        }

        private void OnSwitchViewAfterCloseChanged()
        {
            CacheData.SwitchViewAfterClose = SwitchViewAfterClose;
            RaisePropertyChanged(() => SwitchViewAfterClose);
        }

        /// <summary>
        /// 录像文件命名规则：0 默认规则（设备名称_设备ID_开始时间_结束时间） 1 自定义规则 ， 只能选择一个
        /// </summary>
        public int RecordNameRule
        {
            // Any int is accepted and cached as is. Nothing here limits it to the 0 and 1 rules
            // described above.
            get { return GetProperty<int>(() => RecordNameRule); }
            set { SetProperty(() => RecordNameRule, value, OnRecordNameRuleChanged); }
        }

        private void OnRecordNameRuleChanged()
        {
            CacheData.RecordNameRule = RecordNameRule;
            RaisePropertyChanged(() => RecordNameRule);
        }

        /// <summary>
        /// TopGroupID: 15.10自动上报视频组
        /// </summary>
        public string TopGroupID
        {
            get { return GetProperty<string>(() => TopGroupID); }
            // Cached with no validation. An empty or null group id is stored as given.
            set { SetProperty(() => TopGroupID, value, () => { CacheData.TopGroupID = value; }); }
        }

        /// <summary>
        /// VC FTP IP
        /// </summary>
        public string VcFtpIP
        {
            get { return GetProperty<string>(() => VcFtpIP); }
            set { SetProperty(() => VcFtpIP, value, () => { CacheData.VcFtpIP = value; }); }
        }

        /// <summary>
        /// VC FTP Port
        /// </summary>
        public string VcFtpPort
        {
            get { return GetProperty<string>(() => VcFtpPort); }
            // The port is kept as text. Nothing here checks that it is numeric or in the port
            // range.
            set { SetProperty(() => VcFtpPort, value, () => { CacheData.VcFtpPort = value; }); }
        }

        /// <summary>
        /// VC FtpUser
        /// </summary>
        public string VcFtpUser
        {
            get { return GetProperty<string>(() => VcFtpUser); }
            set { SetProperty(() => VcFtpUser, value, () => { CacheData.VcFtpUser = value; }); }
        }

        /// <summary>
        /// VC FtpPwd
        /// </summary>
        public string VcFtpPwd
        {
            get { return GetProperty<string>(() => VcFtpPwd); }
            set { SetProperty(() => VcFtpPwd, value, () => { CacheData.VcFtpPwd = value; }); }
        }

        /// <summary>
        /// These fields back lazily built commands. Each command object is created on first access
        /// of its property and then reused.
        /// </summary>
        private DelegateCommand<string> browseCmd;
        private DelegateCommand<string> _locationAfterUploadCommand;
        private DelegateCommand<string> _mpaCommand;

        public DelegateCommand<string> BrowseCmd
        {
            get
            {

                if (browseCmd == null)
                {
                    // The string parameter picks which path property receives the chosen folder,
                    // and assigning it runs that property's callback, so CacheData is updated too.
                    browseCmd = new DelegateCommand<string>((p) =>
                    {
                        // A cancelled dialog changes nothing. This needs an
                        // IFolderBrowserDialogService registered for the view, since a null
                        // service would fail on this call.
                        if (this.FolderBrowserDialogService.ShowDialog())
                        {
                            switch (p)
                            {
                                case "LocalVideoPath": this.LocalVideoPath = this.FolderBrowserDialogService.ResultPath; break;
                                case "LocalPicPath": this.LocalPicPath = this.FolderBrowserDialogService.ResultPath; break;
                                // Any parameter other than the two named cases, including null,
                                // sets LocalFilePath. For example, "LocalPicPath" sets
                                // LocalPicPath and "X" sets LocalFilePath.
                                default: this.LocalFilePath = this.FolderBrowserDialogService.ResultPath; break;
                            }
                        }
                    });
                }
                return browseCmd;
            }
        }

        public DelegateCommand<string> LocationAfterUploadCommand
        {
            get
            {
                if (_locationAfterUploadCommand == null)
                {
                    _locationAfterUploadCommand = new DelegateCommand<string>((p) =>
                    {
                    });
                }
                return _locationAfterUploadCommand;
            }
        }

        public DelegateCommand<string> MpaCommand
        {
            get
            {
                return this._mpaCommand ?? (_mpaCommand = new DelegateCommand<string>((p) =>
                {
                }));
            }
        }

        #endregion 系统设置

        #region 快捷设置

        private DelegateCommand<string> _showTypeChangeCmd;

        public DelegateCommand<string> ShowTypeChangeCmd
        {
            get
            {
                // Created once on first access and reused. The parameter becomes the new tree show
                // type.
                return _showTypeChangeCmd ?? (_showTypeChangeCmd = new DelegateCommand<string>((p) =>
                {
                    // The cache is updated before the TreeChangedEvent broadcast, so tree
                    // listeners reading CacheData see the new type. The ShowType already stored on
                    // ObsShowType items is not changed.
                    CacheData.CameraTreeShowType = p;
                    Messenger.Default.Send(true, (int)MessengerTokenEnum.TreeChangedEvent);
                }));
            }
        }

        public ObservableCollection<CameraTreeShowTypeContent> ObsShowType
        {
            // Filled once by the constructor, so the list reflects the data layer at construction
            // time.
            get { return GetProperty<ObservableCollection<CameraTreeShowTypeContent>>(() => ObsShowType); }
            set { SetProperty(() => ObsShowType, value); }
        }

        #endregion 快捷设置

        #region 视频设置

        #region Impl ViewModelBase

        protected override void OnInitializeInDesignMode()
        {
            base.OnInitializeInDesignMode();
        }

        /// <summary>
        /// Assigns every setting from its source. Because SetProperty fires callbacks only on
        /// change, values equal to the type default (false, 0, null) trigger nothing. Other values
        /// run their callbacks, which write the same value back to CacheData and may act. For
        /// example, IsLockSystem true sends IsLockSystemChanged, a non-zero MaxPlayCell is
        /// broadcast, and IsGpuSpeedUp true calls XH_SetGUPDecodeVideoParam(1).
        /// </summary>
        protected override void OnInitializeInRuntime()
        {
            base.OnInitializeInRuntime();

            IsLockSystem = CacheData.IsLockSystem;
            // The int from CacheData widens to decimal without loss, and OnLockTimeChanged casts
            // it back to the same int.
            LockTime = CacheData.LockTime;

            ImportMaxSize = CacheData.ImportMaxSize;
            LocalVideoPath = CacheData.LocalVideoPath;
            LocalPicPath = CacheData.LocalPicPath;
            LocalFilePath = CacheData.LocalFilePath;
            IsAutoEditBmp = CacheData.IsAutoEditBmp;
            DontShowOverLoad = CacheData.DontShowOverLoad;
            DontShowImageOperateWindow = CacheData.DontShowImageOperateWindow;
            DontShowToolbar = CacheData.DontShowToolbar;
            DontShowStopPlayingVideosWhenSearch = CacheData.DontShowStopPlayingVideosWhenSearch;
            LocationAfterUpload = CacheData.LocationAfterUpload;
            FastPlayTime = CacheData.FastPlayTime;

            PtzSpeed = CacheData.PtzSpeed;
            AutoPlayInMap = CacheData.AutoPlayInMap;
            PlayInSelectedCell = CacheData.PlayInSelectedCell;
            MaxPlayCell = CacheData.MaxPlayCell;
            CanMousePtzControl = CacheData.CanMousePtzControl;
            CanNumPadPtzControl = CacheData.CanNumPadPtzControl;
            IsAutoViewScale = CacheData.IsAutoViewScale;
            IsUniformScale = CacheData.IsUniformScale;
            IsMergeImageOverride = CacheData.IsMergeImageOverride;
            AutoPlayLastOpenVideo = CacheData.AutoPlayLastOpenVideo;

            RealPlayWindowDefaultCellCount = CacheData.RealPlayWindowDefaultCellCount;
            FocusThemeNodeByCameraId = CacheData.FocusThemeNodeByCameraId;

            ShowCpuRamInfo = CacheData.ShowCpuRamInfo;
            SwitchViewAfterClose = CacheData.SwitchViewAfterClose;

            // Reads the cached AppSettings value. A missing key gives null, which SetMapTypeCheck
            // treats as WebSuperMap and saves to the config.
            SetMapTypeCheck(ConfigurationManager.AppSettings["MapType"]);
            RecordNameRule = CacheData.RecordNameRule;

            TrafficeUploadVideoPath = CacheData.TrafficeUploadVideoPath;
            TrafficeUploadPicPath = CacheData.TrafficeUploadPicPath;

            // Boolean.Parse accepts "true" or "false" in any letter case and throws for a missing
            // key or other text, which stops the rest of this method. A "True" value differs from
            // the initial false, so the callback rewrites it to the config and shows
            // TwoNetComputerTextVis.
            IsTwoNetComputer = Boolean.Parse(ConfigurationManager.AppSettings["IsTwoNetComputer"]);

            //是否支持上墙
            IsMultiScreenMap = CacheData.IsMultiScreenMap;
            IsRememberScreenMap = CacheData.IsRememberScreenMap;
            IsRememberScreenVgis = CacheData.IsRememberScreenVgis;

            //XP/Win7兼容
            isWindowXpWater = CacheData.isWindowXpWater;

            IsGpuSpeedUp = CacheData.IsGpuSpeedUp;
            // Set unconditionally, not read from CacheData, unlike IsGpuSpeedUp just above.
            IsGpuEnable = true;

            IsWinOwnerOrTop = CacheData.WinOwnerOrTop;

            TopGroupID = CacheData.TopGroupID;

            VcFtpIP = CacheData.VcFtpIP;
            VcFtpPort = CacheData.VcFtpPort;
            VcFtpUser = CacheData.VcFtpUser;
            VcFtpPwd = CacheData.VcFtpPwd;
            // Always true after runtime initialization, with no callback and no CacheData copy.
            IsMajorMapEnabled = true;

            // Folder setup runs after all settings are loaded, so it sees the cached paths.
            // Directory.Exists returns false for a null or empty path, and CreateDirectory then
            // throws, which sends those cases to the fallback folder.
            try
            {
                if (!Directory.Exists(LocalVideoPath))
                {
                    Directory.CreateDirectory(LocalVideoPath);
                }
            }
            catch (Exception)
            {
                try
                {
                    // Assigning the property runs OnLocalVideoPathChanged, so CacheData receives
                    // the fallback path as well. Unlike the blocks below, this one does not log
                    // the first failure.
                    LocalVideoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalVideoPath");
                    Directory.CreateDirectory(LocalVideoPath);
                }
                catch (Exception)
                {
                    // If even the base-directory folder cannot be created, an empty path is
                    // cached. Later users of LocalVideoPath get "" rather than a missing folder.
                    LocalVideoPath = "";
                }
            }

            try
            {
                if (!Directory.Exists(LocalPicPath))
                {
                    Directory.CreateDirectory(LocalPicPath);
                }
            }
            catch (Exception ex)
            {
                // The first failure is logged before the fallback is tried. The picture and file
                // folders follow the same two-step order.
                Commons.LogHelper.Logger.Error(ex);
                try
                {
                    LocalPicPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalPicPath");
                    Directory.CreateDirectory(LocalPicPath);
                }
                catch (Exception exe)
                {
                    Commons.LogHelper.Logger.Error(exe);
                    LocalPicPath = "";
                }
            }

            try
            {
                if (!Directory.Exists(LocalFilePath))
                {
                    Directory.CreateDirectory(LocalFilePath);
                }
            }
            catch (Exception ex)
            {
                Commons.LogHelper.Logger.Error(ex);
                try
                {
                    LocalFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalFilePath");
                    Directory.CreateDirectory(LocalFilePath);
                }
                catch (Exception exe)
                {
                    Commons.LogHelper.Logger.Error(exe);
                    LocalFilePath = "";
                }
            }

            try
            {
                // The upload paths check for null first and go straight to the base-directory
                // default. An empty string is not null, so it reaches CreateDirectory, throws, and
                // lands in the catch, which picks the same default.
                if (TrafficeUploadVideoPath != null)
                {
                    if (!Directory.Exists(TrafficeUploadVideoPath))
                    {
                        Directory.CreateDirectory(TrafficeUploadVideoPath);
                    }
                }
                else
                {
                    TrafficeUploadVideoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TrafficeUploadVideoPath");
                    Directory.CreateDirectory(TrafficeUploadVideoPath);
                }
            }
            catch (Exception ex)
            {
                Commons.LogHelper.Logger.Error(ex);
                try
                {
                    TrafficeUploadVideoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TrafficeUploadVideoPath");
                    Directory.CreateDirectory(TrafficeUploadVideoPath);
                }
                catch (Exception ex2)
                {
                    Commons.LogHelper.Logger.Error(ex2);
                    // Reached only when both the configured and the default folder fail. An empty
                    // path is then cached through the property callback.
                    TrafficeUploadVideoPath = "";
                }
            }

            try
            {
                // Mirrors the video upload block. A null path goes straight to the base-directory
                // default, and other failures fall back to the same folder before ending at "".
                if (TrafficeUploadPicPath != null)
                {
                    if (!Directory.Exists(TrafficeUploadPicPath))
                    {
                        Directory.CreateDirectory(TrafficeUploadPicPath);
                    }
                }
                else
                {
                    TrafficeUploadPicPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TrafficeUploadPicPath");
                    Directory.CreateDirectory(TrafficeUploadPicPath);
                }
            }
            catch (Exception ex)
            {
                Commons.LogHelper.Logger.Error(ex);
                try
                {
                    TrafficeUploadPicPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TrafficeUploadPicPath");
                    Directory.CreateDirectory(TrafficeUploadPicPath);
                }
                catch (Exception ex2)
                {
                    Commons.LogHelper.Logger.Error(ex2);
                    // As with the video upload path, "" is the last resort once creating the
                    // default folder under the base directory has also failed.
                    TrafficeUploadPicPath = "";
                }
            }
        }

        #endregion Impl ViewModelBase

        #endregion 视频设置
    }
}
