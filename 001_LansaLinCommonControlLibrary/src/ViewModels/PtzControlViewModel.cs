/*
 * Drives the PTZ control panel through one shared view model. It listens on the Messenger for
 * channel changes, PTZ authority, authorization, lock, 3D-location, hotkey, reset and AI-mode
 * messages. UI commands become Messenger posts or XHPtzControlDal calls. Presets are held twice:
 * the private lstPreset list serves index lookups, and the bound PresetLst collection is rebuilt
 * from it, so the two must stay in the same order. Loading presets, cruise tracks and the guard
 * flag for a channel runs off the UI thread through a queue that one background thread drains.
 * Guard positions, cruise tracks and cruise plans are read and written through device SDK
 * wrappers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DevExpress.Mvvm;
using Newtonsoft.Json;
using LansaLin.BaseControlLibrary.Controls;
using LansaLin.BaseControlLibrary.Helper;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Converters;
using LansaLin.CommonControlLibrary.Model;
using LansaLin.CommonControlLibrary.Views;
using LansaLin.Commons;
using LansaLin.Commons.HotKey;
using LansaLin.Commons.Utils;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Entities.Entities;
using LansaLin.GB;
using LansaLin.GB.Commons;
using LansaLin.GB.ServerContext;
using LansaLin.IModule;
using LansaLin.Models.Entities;
using LansaLin.Service;
using Channelinfo = LansaLin.Entities.Channelinfo;
using TimeCruisePlanInfo = LansaLin.Entities.Entities.TimeCruisePlanInfo;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public partial class PtzControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Single shared instance; the constructor is private, so every binding to this type and
        /// every Messenger registration below belongs to this one object for the life of the
        /// process.
        /// </summary>
        public static readonly PtzControlViewModel Instance = new PtzControlViewModel();
        /// <summary>
        /// Channel the panel currently works on, shared statically. The ChangeChannel handler sets
        /// it, PTZ loss and module reset set it to null, and the commands below use it as their
        /// target.
        /// </summary>
        public static Channelinfo channel = new Channelinfo();

        #region 属性

        /// <summary>
        /// Presets of the current channel, sorted by PresetNo after a load. SelectedIndex indexes
        /// into this list, and PresetLst is rebuilt as a copy of it, so both must keep the same
        /// order for index-based lookups to agree.
        /// </summary>
        private List<Preset> lstPreset;
        /// <summary>
        /// Pending preset-and-cruise load jobs; LoadPresetAndCruise queues them and DoLoad starts
        /// them one at a time.
        /// </summary>
        private readonly Queue<Task> _loadTask = new Queue<Task>();
        /// <summary>
        /// The load job DoLoad started last; the next job starts only once this one reports
        /// IsCompleted.
        /// </summary>
        private Task _curTask;
        /// <summary>
        /// Background thread running DoLoad; a new one is created only when none exists or the
        /// previous one has stopped.
        /// </summary>
        private Thread _doThread;

        /// <summary>
        ///     构造函数
        /// </summary>
        private PtzControlViewModel()
        {
            // Every action starts disabled, with no selected preset (-1), until messages about the
            // channel and authority arrive.
            IsCanMove = false;
            IsCanAdd = false;
            IsCanDelete = false;
            // Initial speed comes from the cached setting, narrowed to short; this setter also
            // broadcasts PrezSpeedChanged through OnPtzSpeedChanged.
            PtzSpeed = (short)CacheData.PtzSpeed;
            IsPtzLocked = false;
            IsCanPtzCtrl = false;
            IsCanSetPtzSpeed = false;
            SelectedIndex = -1;
            IsUnAuthorized = Visibility.Collapsed;
            CruiseTabVis = Visibility.Visible;
            AiSwitchVis = Visibility.Collapsed;

            Messenger.Default.Register<Channelinfo>(
                this,
                MessengerTokenEnum.ChangeChannel,
                c =>
                {
                    // A null channel or one with Id "0" is stored as is, and passing false clears
                    // PresetLst and PtzCruises and turns off add and delete. Any other channel
                    // re-enables them according to the current IsCanPtzCtrl.
                    if (c == null || c.Id == "0")
                    {
                        channel = c;
                        SetPtzControlEnable(false);
                        return;
                    }

                    CruiseTabVis = Visibility.Visible;
                    SetPtzControlEnable(IsCanPtzCtrl);

                    // Only a different channel resets speed and 3D location and triggers a reload.
                    // NeedLoadedPreset must be set first because LoadPresetAndCruise returns early
                    // without it. c is passed explicitly because channel still holds the previous
                    // value at this point.
                    if (channel != c)
                    {
                        PtzSpeed = (short)CacheData.PtzSpeed;
                        Is3DLocation = false;
                        NeedLoadedPreset = true;
                        LoadPresetAndCruise(c);
                        channel = c;
                    }

                    // The AI switch appears only for AiCam devices while the current module type
                    // is Face; every other case hides it.
                    if (channel.DevType == DevType.AiCam && ChannelViewToBoolConverter.Instance.CurrentModuleType == ModulePluginType.Face)
                    {
                        AiSwitchVis = Visibility.Visible;
                    }
                    else
                    {
                        AiSwitchVis = Visibility.Collapsed;
                    }
                });

            //云台权限
            Messenger.Default.Register<bool>(
                this,
                MessengerTokenEnum.FuncAuthorityPTZCtrl,
                c =>
                {
                    // Granting PTZ control needs the incoming flag, the REALPLAY_PTZCTRL authority
                    // and the current IsAuthorized value together. An Authorized message must
                    // therefore have set IsAuthorized to true before this message arrives. Speed
                    // setting is combined the same way with its own authority code.
                    bool res = FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.RealTimeView,
                        FunctionalAuthorityCode.REALPLAY_PTZCTRL);
                    IsCanPtzCtrl = c && res && IsAuthorized;
                    bool res2 = FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.RealTimeView,
                        FunctionalAuthorityCode.REALPLAY_PTZCTRL_SPEED);
                    IsCanSetPtzSpeed = c && res2 && IsAuthorized;
                    // Losing control also drops channel to null and sets IsAuthorized to false.
                    // The next ChangeChannel then counts as a new channel and reloads, and control
                    // stays off until a later Authorized message carries true.
                    if (!IsCanPtzCtrl)
                    {
                        Is3DLocation = false;
                        SetPtzControlEnable(false);
                        channel = null;
                        IsAuthorized = false;
                        AiSwitchVis = Visibility.Collapsed;
                    }
                });

            //是否被授权
            Messenger.Default.Register<bool>(
                this,
                MessengerTokenEnum.Authorized,
                c =>
                {
                    // The unauthorized banner is the inverse of the flag. Losing authorization
                    // switches off control, speed setting and 3D location, and clears the preset
                    // and cruise lists.
                    IsUnAuthorized = c ? Visibility.Collapsed : Visibility.Visible;
                    IsAuthorized = c;
                    if (!c)
                    {
                        IsCanPtzCtrl = false;
                        IsCanSetPtzSpeed = false;
                        Is3DLocation = false;
                        SetPtzControlEnable(false);
                    }
                });

            //云台锁
            Messenger.Default.Register<bool>(
                this, MessengerTokenEnum.PtzLocked,
                c =>
                {
                    IsPtzLocked = c;
                }
            );

            //3D定位
            Messenger.Default.Register<bool>(
                this, MessengerTokenEnum.Real3DLocation,
                b =>
                {
                    Is3DLocation = b;
                }
            );

            // Each hotkey maps to an operation code passed as a string. StartPtzCtrl or
            // StopPtzCtrl parses it into PtzOperationType and applies the same checks as the
            // on-screen buttons. Keys not listed here are ignored.
            Messenger.Default.Register<HotKeys>(this, MessengerTokenEnum.HotKeyMessageToken, kg =>
            {
                switch (kg.HotKeySetting)
                {
                    case EHotKeySetting.up:
                        StartPtzCtrl("21");
                        break;
                    case EHotKeySetting.down:
                        StartPtzCtrl("22");
                        break;
                    case EHotKeySetting.left:
                        StartPtzCtrl("23");
                        break;
                    case EHotKeySetting.right:
                        StartPtzCtrl("24");
                        break;
                    case EHotKeySetting.stop:
                        StopPtzCtrl("0");
                        break;
                    case EHotKeySetting.leftup:
                        StartPtzCtrl("25");
                        break;
                    case EHotKeySetting.leftdown:
                        StartPtzCtrl("26");
                        break;
                    case EHotKeySetting.rightup:
                        StartPtzCtrl("27");
                        break;
                    case EHotKeySetting.rightdwon:
                        StartPtzCtrl("28");
                        break;
                    case EHotKeySetting.zoomin:
                        StartPtzCtrl("11");
                        break;
                    case EHotKeySetting.zoomout:
                        StartPtzCtrl("12");
                        break;
                }
            });

            // Other panels show or hide the cruise tab through this message.
            Messenger.Default.Register<Visibility>(this, MessengerTokenEnum.CruisePlanPanel, b =>
            {
                CruiseTabVis = b;
            });
            //重置模块
            Messenger.Default.Register<bool>(this, MessengerTokenEnum.ResetModule, b =>
            {
                // Only a true reset message acts. Clearing goes through the dispatcher because
                // PresetLst and PtzCruises are bound to the UI. Nulling channel makes the next
                // channel message count as a change.
                if (!b)
                {
                    return;
                }
                Application.Current.Dispatcher.Invoke(() =>
                {
                    lstPreset?.Clear();
                    PresetLst?.Clear();
                    PtzCruises?.Clear();
                    channel = null;
                });
            });

            //AI切换
            Messenger.Default.Register<Tuple<Channelinfo, string>>(this, MessengerTokenEnum.AiModeChange, param =>
            {
                
                // "mixedTargetDetection" only hides the AI switch. "facesnap" disables the guard
                // position of the first guard preset and marks AI open. Any other mode, including
                // the "close" value OpenOrCloseAICmd sends, issues PTZSetCmd.SetPreset for the
                // first preset whose IsGuard is non-zero and marks AI closed.
                if (param.Item2 == "mixedTargetDetection")
                {
                    AiSwitchVis = Visibility.Hidden;
                    return;
                }
                if (param.Item2 == "facesnap" || param.Item2 == "mixedTargetDetection")
                {
                    SetGuardEnabled(false);
                    IsAIOpen = true;
                }
                else
                {
                    if (PresetLst != null)
                    {
                        foreach (var preset in PresetLst)
                        {
                            if (preset.IsGuard != 0)
                            {
                                XHPtzControlDal.XHPtzPreSet(channel, PTZSetCmd.SetPreset, (short)preset.PresetNo, preset.PresetName);
                                break;
                            }
                        }
                    }
                    IsAIOpen = false;
                }
            });
        }
        #endregion

        #region 单一属性

        public Visibility CruiseTabVis { get => GetProperty(() => CruiseTabVis); set => SetProperty(() => CruiseTabVis, value); }

        public Visibility AiSwitchVis { get => GetProperty(() => AiSwitchVis); set => SetProperty(() => AiSwitchVis, value); }

        /// <summary>
        /// Whether AI is on for the current channel as far as this panel knows. OpenOrCloseAICmd
        /// and the AiModeChange handler set it, and it decides whether the next toggle enables or
        /// disables.
        /// </summary>
        public bool IsAIOpen { get => GetProperty(() => IsAIOpen); set => SetProperty(() => IsAIOpen, value); }

        /// <summary>
        /// Add and delete each require both the flag and their own authority code. Passing false
        /// also empties PresetLst and PtzCruises, which is how losing a channel or authority clears
        /// the panel; lstPreset itself is left untouched.
        /// </summary>
        private void SetPtzControlEnable(bool bol)
        {
            IsCanAdd = bol &&
                       FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.RealTimeView,
                           FunctionalAuthorityCode.REALPLAY_PRESET_ADD);
            IsCanDelete = bol &&
                          FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.RealTimeView,
                              FunctionalAuthorityCode.REALPLAY_PRESET_DELETE);
            if (!bol && PresetLst != null) PresetLst.Clear();
            if (!bol && PtzCruises != null) PtzCruises.Clear();
        }

        public Visibility IsUnAuthorized
        {
            get { return GetProperty(() => IsUnAuthorized); }
            set { SetProperty(() => IsUnAuthorized, value); }
        }

        public bool IsAuthorized
        {
            get { return GetProperty(() => IsAuthorized); }
            set { SetProperty(() => IsAuthorized, value); }
        }

        /// <summary>
        ///     是否可设置云台速度
        /// </summary>
        public bool IsCanSetPtzSpeed
        {
            get { return GetProperty(() => IsCanSetPtzSpeed); }
            set { SetProperty(() => IsCanSetPtzSpeed, value); }
        }

        /// <summary>
        ///     能否控制云台
        /// </summary>
        public bool IsCanPtzCtrl
        {
            get { return GetProperty(() => IsCanPtzCtrl); }
            set { SetProperty(() => IsCanPtzCtrl, value, () => { }); }
        }

        /// <summary>
        ///     3D定位开启状态
        /// </summary>
        public bool Is3DLocation
        {
            get { return GetProperty(() => Is3DLocation); }
            set { SetProperty(() => Is3DLocation, value); }
        }

        /// <summary>
        ///     云台速度值
        /// </summary>
        public short PtzSpeed
        {
            get { return GetProperty(() => PtzSpeed); }
            // Every change is broadcast on PrezSpeedChanged, including the reset on each channel
            // change.
            set { SetProperty(() => PtzSpeed, value, OnPtzSpeedChanged); }
        }

        /// <summary>
        ///     是否被加锁
        /// </summary>
        public bool IsPtzLocked
        {
            get { return GetProperty(() => IsPtzLocked); }
            set { SetProperty(() => IsPtzLocked, value); }
        }

        /// <summary>
        ///     云台鼠标是否按下
        /// </summary>
        public bool IsMousePressed
        {
            get { return GetProperty(() => IsMousePressed); }
            // Mouse press state is forwarded on PtzMousePressedChanged each time it changes.
            set { SetProperty(() => IsMousePressed, value, OnIsMousePressedChanged); }
        }

        /// <summary>
        ///     是否显示预置点面板
        /// </summary>
        public bool IsShownPreset
        {
            get { return GetProperty(() => IsShownPreset); }
            set
            {
                // Each change of the preset panel's visibility is logged to the message queue,
                // with one code for expand and another for collapse, and then asks for a reload.
                // LoadPresetAndCruise still returns early unless NeedLoadPreset allows it, so
                // collapsing loads nothing for cameras other than AiCam.
                SetProperty(() => IsShownPreset, value);
                if (value)
                {
                    XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013001103", "云台控制展开高级项", DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                }
                else
                {
                    XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013001104", "云台控制收起高级项", DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                }
                LoadPresetAndCruise(channel);
            }
        }

        /// <summary>
        ///     是否需要重新加载预置点
        /// </summary>
        public bool NeedLoadedPreset
        {
            get { return GetProperty(() => NeedLoadedPreset); }
            // Set true on a channel change or after a successful add, delete or guard change. Set
            // false once a getbyid load succeeds, which stops repeat loads until something changes
            // again.
            set { SetProperty(() => NeedLoadedPreset, value); }
        }

        #endregion

        #region 事件触发

        /// <summary>
        ///     PtzSpeed发生变化，触发云台速度改变事件
        /// </summary>
        private void OnPtzSpeedChanged()
        {
            Messenger.Default.Send(PtzSpeed, MessengerTokenEnum.PrezSpeedChanged);
        }

        /// <summary>
        ///     IsMousePressed发生变化，触发变化事件
        /// </summary>
        private void OnIsMousePressedChanged()
        {
            Messenger.Default.Send(IsMousePressed, MessengerTokenEnum.PtzMousePressedChanged);
        }

        #endregion

        #region 命令

        private DelegateCommand<int> _gotoPresetCmd;

        /// <summary>
        /// 快捷使用预置位命令
        /// </summary>
        public DelegateCommand<int> GotoPresetCmd => _gotoPresetCmd ?? (_gotoPresetCmd = new DelegateCommand<int>(
            p =>
            {
                // The log code is "0" followed by 13001095 plus the preset number; for preset 3
                // that gives "013001098".
                int num = 13001095 + p;
                try
                {
                    // Authority is checked against the module that GetUserModule(1) returns; a
                    // refusal is logged at level 2 and shown as a balloon.
                    if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId,
                        FunctionalAuthorityCode.REALPLAY_PRESET_POINT))
                    {
                        XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "0" + num.ToString(), "没有快捷使用预置位的权限", DateTime.Now, DateTime.Now, 2, "", "", "", "N");
                        XHNotifyIcon.ShowFancyBalloon("没有快捷使用预置位的权限.", "提示");
                        return;
                    }
                    // Only the first preset with a matching number is used. An SDK failure is
                    // posted as ShowComplementaryErrorMessageByCode instead of being thrown. The
                    // success log line is written even when no preset matched.
                    foreach (var preset in PresetLst)
                   {
                        if (preset.PresetNo == p)
                        {
                            var result = XHPtzControlDal.XHPtzPreSet(channel, PTZSetCmd.SetPreset, (short)p, preset.PresetName);
                            if (result.nResult != 0)
                            {
                                Messenger.Default.Send(result, MessengerTokenEnum.ShowComplementaryErrorMessageByCode);
                            }
                            break;
                        }
                    }
                    XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "0" + num.ToString(), "云台快捷使用预置位", DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error(ex);
                    XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "0" + num.ToString(), "云台快捷使用预置位异常", DateTime.Now, DateTime.Now, 2, channel.Id, "00001", ex.Message, "N");
                    XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
                }
            },
            p =>
            {
                // CanExecute is true only when PresetLst holds a preset with this number, so the
                // shortcut stays disabled for unused numbers and before any load.
                if (PresetLst == null)
                    return false;
                foreach (var pl in PresetLst)
                {
                    if (pl.PresetNo == p)
                        return true;
                }
                return false;
            }));

        /// <summary>
        /// 是否可以运动
        /// </summary>
        public bool IsCanMove
        {
            get { return GetProperty(() => IsCanMove); }
            set { SetProperty(() => IsCanMove, value); }
        }

        /// <summary>
        /// 是否可以添加
        /// </summary>
        public bool IsCanAdd
        {
            get { return GetProperty(() => IsCanAdd); }
            set { SetProperty(() => IsCanAdd, value); }
        }

        /// <summary>
        /// Reloads presets and the guard flag without using the load queue. SetPreset "getbyid"
        /// runs on the thread pool and writes the field lstPreset through its out parameter.
        /// GetGuardPosition runs as its continuation, so guard flags land on the list just loaded.
        /// Nothing happens unless NeedLoadPreset returns true, so a preceding operation must have
        /// set NeedLoadedPreset.
        /// </summary>
        private void LoadPreset()
        {
            if (!NeedLoadPreset(channel))
            {
                return;
            }

            Task.Factory
                .StartNew(
                    () => SetPreset(channel, "getbyid", 1, "", out lstPreset))
                .ContinueWith(t => GetGuardPosition(channel), TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// AiCam channels load whenever control is allowed and a reload is pending; other cameras
        /// also need the preset panel shown. A null channel takes the second path.
        /// </summary>
        private bool NeedLoadPreset(Channelinfo cInfo)
        {
            if (cInfo != null && cInfo.DevType == DevType.AiCam)
            {
                return IsCanPtzCtrl && NeedLoadedPreset;
            }
            return IsShownPreset && IsCanPtzCtrl && NeedLoadedPreset;
        }

        /// <summary>
        /// Queues a full load for cinfo and makes sure a drain thread is running. If a thread is
        /// still active, it picks up the new job on its next poll, so jobs for successive channels
        /// run in arrival order rather than concurrently.
        /// </summary>
        private void LoadPresetAndCruise(Channelinfo cinfo)
        {
            if (!NeedLoadPreset(cinfo))
            {
                return;
            }

            // Each job captures its own cinfo as task state, so it loads the channel it was queued
            // for even if channel changes meanwhile.
            var task = new Task(co => LoadPaC(cinfo), cinfo);
            _loadTask.Enqueue(task);
            if (_doThread != null && _doThread.ThreadState != ThreadState.Stopped)
            {
                return;
            }
            _doThread = new Thread(DoLoad)
            {
                IsBackground = true
            };
            _doThread.Start();
        }

        /// <summary>
        /// Polls every 100 ms and starts the next queued job only when the previous task has
        /// completed, so at most one load runs at a time. The loop ends once the queue is empty,
        /// after which LoadPresetAndCruise creates a new thread.
        /// </summary>
        private void DoLoad()
        {
            while (_loadTask.Count > 0)
            {
                if (_curTask == null || _curTask.IsCompleted)
                {
                    _curTask = _loadTask.Dequeue();
                    // Task.Start schedules the job on the thread pool; this thread only sequences
                    // jobs and never runs their work itself.
                    _curTask.Start();
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// One queued job loads presets, then cruise tracks, then the guard flag. LoadCruise must
        /// follow SetPreset because it resolves track points against lstPreset, and
        /// GetGuardPosition marks entries in that same list. IsLoaded is false meanwhile, and
        /// finally forces it back to true even when a step throws.
        /// </summary>
        private void LoadPaC(object c)
        {
            try
            {
                IsLoaded = false;
                Channelinfo cInfo = c as Channelinfo;
                SetPreset(cInfo, "getbyid", 1,
                    "", out lstPreset);
                LoadCruise(cInfo);
                GetGuardPosition(cInfo);
                IsLoaded = true;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                IsLoaded = true;
            }
        }

        /// <summary>
        ///     预置点列表
        /// </summary>
        public ObservableCollection<Preset> PresetLst
        {
            get { return GetProperty(() => PresetLst); }
            set { SetProperty(() => PresetLst, value); }
        }

        /// <summary>
        ///     启用/关闭预置点
        /// </summary>
        DelegateCommand<string> _enableCmd;

        public DelegateCommand<string> EnableCmd => _enableCmd ?? (_enableCmd = new DelegateCommand<string>(
            pa =>
            {
               // Indexes lstPreset with SelectedIndex directly. "1" enables the guard position of
               // the selected preset and any other value disables it, using operation type 2 and
               // the preset's stored wait time; the list reloads only on success.
               var preset = lstPreset[SelectedIndex];
                if (pa == "1")
                {
                    if (SetGuardPosition(channel, preset.PresetID, 1, (int)preset.WaitTime, 2, preset.PresetNo)) LoadPreset();
                }
                else
                {
                    if (SetGuardPosition(channel, preset.PresetID, -1, (int)preset.WaitTime, 2, preset.PresetNo)) LoadPreset();
                }
            }));

        /// <summary>
        /// 右键菜单项设置
        /// </summary>
        DelegateCommand<RoutedEventArgs> _memuItemClick;

        public DelegateCommand<RoutedEventArgs> MemuItemClick => _memuItemClick ?? (_memuItemClick = new DelegateCommand<RoutedEventArgs>(
            (e) =>
            {
                if (SelectedIndex != -1)
                {
                    // Toggles by negating IsGuard: an enabled guard (1) is sent as -1 and turned
                    // off, a disabled one (-1) is sent as 1 and turned on. A preset with IsGuard 0
                    // sends 0, which SetGuardPosition treats as enabling because only -1 maps to
                    // disabled.
                    var preset = lstPreset[SelectedIndex];
                    if (SetGuardPosition(channel, preset.PresetID, -preset.IsGuard, (int)preset.WaitTime, 2, preset.PresetNo)) LoadPreset();
                }
            }));

        /// <summary>
        /// 设置看守位
        /// </summary>
        /// <param name="camera"></param>
        /// <param name="presetid"></param>
        /// <param name="flag"></param>
        /// <param name="timespan"></param>
        public bool SetGuardPosition(Channelinfo camera, string presetid, int flag, int timespan, int opType, int presetIndex)
        {
            try
            {
                GuardJson gj = new GuardJson()
                {
                    ID = presetid,
                    Flag = flag,
                    CameraID = camera.Id,
                    UserID = XHBase.CurrentUser.Id
                };
                // opType becomes the SDK's index argument. The setguard command passes 0; enabling
                // or disabling an existing guard passes 2.
                uint gusetIndex = (uint)opType;
                // Only flag -1 disables the guard position; any other flag value, 0 included,
                // enables it.
                byte enableGuard = flag == -1 ? (byte)0 : (byte)1;
                IVS_GUARD_POS_INFO gpi = new IVS_GUARD_POS_INFO()
                {
                    PresetIndex = (uint)presetIndex,
                    EnableGuardPosition = enableGuard,
                    WaitTime = (uint)timespan,
                    Reserve = ""
                };

                int result = XHPtzControlDal.XHPtzSetGuardPosition(camera, gusetIndex, gpi);
                // Success marks the preset list stale, so a following LoadPreset actually reloads.
                // Failure shows a balloon, logs the SDK code and leaves NeedLoadedPreset false, so
                // LoadPreset would then do nothing.
                NeedLoadedPreset = result == 0;
                if (result != 0)
                {
                    XHNotifyIcon.ShowFancyBalloon("看守位设置失败", "提示");
                    LogHelper.Logger.Info($"看守位设置失败，错误码：{result}");
                }
                return result == 0;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
            // Reached only after an exception; the cached list becomes empty until the next load
            // refills it.
            lstPreset = new List<Preset>();
            return false;
        }

        /// <summary>
        /// 设置预置位
        /// </summary>
        /// <param name="camera">通道</param>
        /// <param name="type">类型 add delete getbyid</param>
        /// <param name="index">索引</param>
        /// <param name="presetName">预置位名称</param>
        /// <param name="lstPreset">预置位信息</param>
        /// <returns>设置是否成功</returns>
        public bool SetPreset(Channelinfo camera, string type, int index, string presetName, out List<Preset> lstPreset)
        {
            // type picks the action. The name of PTZSetCmd.SetPreset calls up a preset on the
            // device, "getbyid" reads the list, and "add" and "delete" write one preset. The out
            // list starts empty on every path, so a caller passing the field lstPreset loses its
            // previous contents unless the getbyid path refills it.
            try
            {
                lstPreset = new List<Preset>();
                #region 使用SDK

                // An SDK failure is reported through ShowComplementaryErrorMessageByCode, and this
                // path still returns true.
                if (type == PTZSetCmd.SetPreset.ToString())
                {
                    OutParamsPTZPreset result =
                        XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.SetPreset, (short)index, "presetName");
                    if (result.nResult != 0)
                    {
                        Messenger.Default.Send(result, MessengerTokenEnum.ShowComplementaryErrorMessageByCode);
                    }
                    return true;
                }
                #endregion

                #region 使用接口

                string cameraId = camera.Id;

                var ph = new Presethaspoint
                {
                    CameraID = cameraId,
                    Presetno = index.ToString(),
                    Presetname = presetName
                };
                ((XHBaseEntity)ph).TableId = "12";
                ((XHBaseEntity)ph).Action = type;
                ((XHBaseEntity)ph).UserId = XHBase.CurrentUser.Id;

                if (type == "getbyid")
                {
                    try
                    {
                        lstPreset = new List<Preset>();
                        var sBuilder = new StringBuilder(1024 * 20);
                        int uiItemCount = 0;
                        // The SDK writes all presets as text into a 20 KB buffer; 128 is passed as
                        // the item limit, and uiItemCount returns how many were written.
                        int result = XHPtzControlDal.XHGetPresetPTZList(cameraId, sBuilder, 128, ref uiItemCount);

                        if (result == 0 && uiItemCount > 0)
                        {
                            var templetStr = sBuilder.ToString();
                            // Text after the last closing quote and brace is cut off, then objects
                            // separated by "} {" are split apart. For two objects joined by a
                            // space, "{...} {...}", the Replace gives "{...};{...}" and Split
                            // yields two strings, each deserialized into PtzPreset.
                            int endIndex = templetStr.LastIndexOf("\"}") + 2;
                            var jsonStrs = templetStr.Substring(0, endIndex).Replace("} {", "};{").Split(';');
                            foreach (var jsonStr in jsonStrs)
                            {
                                var ptzPreset = JsonConvert.DeserializeObject<PtzPreset>(jsonStr.Trim());
                                if (ptzPreset != null)
                                {
                                    lstPreset.Add(new Preset()
                                    {
                                        PresetNo = ptzPreset.Index,
                                        PresetName = ptzPreset.Name,
                                        PresetID = Guid.NewGuid().ToString().Replace("-", "")
                                    });
                                }
                            }
                            // The add command relies on this ascending order to find the lowest
                            // free number in a single pass.
                            lstPreset = lstPreset.OrderBy(x => x.PresetNo).ToList(); //预置位排序
                        }

                        // Both lists are replaced even when the SDK call fails or returns no
                        // items, which leaves them empty; a failed read still returns true and
                        // clears NeedLoadedPreset.
                        PresetLst = new ObservableCollection<Preset>(lstPreset);
                        NeedLoadedPreset = false;
                        return true;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Logger.Error(ex);
                        lstPreset = new List<Preset>();
                        PresetLst = new ObservableCollection<Preset>();
                        return true;
                    }
                }
                // "add" maps to AddPreset and "delete" to DelPreset. The edit command also uses
                // "add" with an existing number to rename that preset. Success marks the list
                // stale for the next LoadPreset.
                var presetResult = type == "add" ? XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.AddPreset, (short)index, presetName) : type == "delete" ? XHPtzControlDal.XHPtzPreSet(camera, PTZSetCmd.DelPreset, (short)index, presetName) : default(OutParamsPTZPreset);
                if (presetResult.nResult == 0)
                {
                    NeedLoadedPreset = true;
                    return true;
                }

                // The failure text comes from the SDK error table; when the table has nothing, a
                // generic message with the numeric code is used instead.
                string errMsg = GB.Commons.XhSdkErrorHelp.GetErrorByCode(presetResult.nResult);
                if (string.IsNullOrEmpty(errMsg))
                {
                    errMsg = $"操作错误，错误码为{presetResult.nResult}";
                }
                LogHelper.Logger.Error("预置位更新出错：" + errMsg);
                XHNotifyIcon.ShowFancyBalloon(errMsg, "提示");
                return false;
                #endregion
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
                lstPreset = new List<Preset>();
                PresetLst = new ObservableCollection<Preset>();
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
                return false;
            }
        }

        /// <summary>
        /// 刷新当前设置的看守位
        /// </summary>
        private void GetGuardPosition(Channelinfo camera)
        {
            // Queries the guard position with 0 as the index argument and copies its state (1
            // enabled, -1 disabled) and wait time onto the preset with the same number. Presets
            // not reported keep the IsGuard they were created with. An empty list or a failed
            // query changes nothing.
            if (lstPreset == null || lstPreset.Count <= 0) return;
            IVS_GUARD_POS_INFO gpi = new IVS_GUARD_POS_INFO();
            if (XHPtzControlDal.XHPtzGetGuardPosition(camera, 0, ref gpi) == 0)
            {
                var presetInfo = lstPreset.Find(pre => pre.PresetNo == gpi.PresetIndex);
                if (presetInfo != null)
                {
                    presetInfo.IsGuard = gpi.EnableGuardPosition == 0 ? -1 : 1;
                    presetInfo.WaitTime = gpi.WaitTime;
                }
            }
        }

        #region 轮巡管理

        /// <summary>
        /// 当前轨迹巡航信息
        /// </summary>
        public ObservableCollection<PtzCruise> PtzCruises
        {
            get { return GetProperty(() => PtzCruises); }
            set { SetProperty(() => PtzCruises, value); }
        }
        /// <summary>
        /// 当前选中的巡航信息
        /// </summary>
        public PtzCruise SelectedCruise
        {
            get { return GetProperty(() => SelectedCruise); }
            set { SetProperty(() => SelectedCruise, value); }
        }
        /// <summary>
        /// 巡航计划对象
        /// </summary>
        public CruisePlanInfoModel CruisePlan { get; set; }

        /// <summary>
        /// 预置点集合
        /// </summary>
        public List<Preset> TmpList { get; set; }
        /// <summary>
        /// 获取轮巡计划
        /// </summary>
        /// <param name="planInfoModel"></param>
        private int GetCruisePlan(Channelinfo camera, out CruisePlanInfoModel planInfoModel)
        {
            // Returns the SDK result code, or -1 when the call throws. planInfoModel is set only
            // on success, so callers test it for null.
            planInfoModel = null;
            try
            {
                CruisePlanInfoModel model = new CruisePlanInfoModel(camera?.Id);
                var result = LansaLinGBServerContext.XH_GetCruiseTrackPlan(ref model);
                if (result != 0)
                {
                    LogHelper.Logger.Info($"获取轮巡计划({camera?.Id})失败:{result}");
                    return result;
                }
                planInfoModel = model;
                return result;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Info($"获取轮巡计划({camera?.Id})失败:{ex.Message}");
                return -1;
            }
        }
        /// <summary>
        /// 从计划中获取当前正在巡航的轨迹
        /// </summary>
        private void GetCurrentCruiseFormPlan()
        {
            // Picks today's plan. Plan type 0 uses the week plan with Monday first; any other type
            // uses the single daily plan. DayOfWeek numbers Sunday as 0, so Sunday becomes 7 and
            // maps to WeekPlan[6], while Monday (1) maps to WeekPlan[0].
            if (CruisePlan.IsEnabled && CruisePlan.PlanDayNum != 0)
            {
                DayCruisePlanInfo plan = null;
                if (CruisePlan.PlanType == 0)
                {
                    int week = (int)DateTime.Now.DayOfWeek;
                    if (week == 0)
                    {
                        week = 7;
                    }
                    plan = CruisePlan.WeekPlan[week - 1];
                }
                else
                {
                    plan = CruisePlan.DayPlan[0];
                }
                var now = DateTime.Now.TimeOfDay;
                // The first slot whose start-to-end range, ends included, contains the current
                // time selects the track with the same CruiseIndex, or null if no loaded track has
                // it. If no slot covers now, SelectedCruise keeps its previous value; a disabled
                // plan or PlanDayNum 0 clears it.
                foreach (TimeCruisePlanInfo item in plan.PlanInfosForDisplay)
                {
                    if (now >= item.StartTime && now <= item.EndTime)
                    {
                        SelectedCruise = PtzCruises.FirstOrDefault(cruise => cruise.CruiseIndex == item.CruiseIndex);
                        return;
                    }
                }
            }
            else
            {
                SelectedCruise = null;
            }
        }
        /// <summary>
        /// 轨迹是否在计划中被使用了
        /// </summary>
        /// <param name="cruiseNo"></param>
        /// <returns></returns>
        private bool IfCruiseInPlan(int cruiseNo)
        {
            // Refreshes CruisePlan from the server on every call. A week plan is searched across
            // all days, a daily plan only in DayPlan[0]. When the plan cannot be read, the track
            // counts as unused.
            GetCruisePlan(channel, out var obj);
            CruisePlan = obj;
            if (CruisePlan != null)
            {
                if (CruisePlan.PlanType == 0)
                {
                    // 周计划
                    foreach (var plan in CruisePlan.WeekPlan)
                    {
                        foreach (var item in plan.PlanInfosForDisplay)
                        {
                            if (item.CruiseIndex == cruiseNo)
                            {
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    // 每日
                    foreach (var t in CruisePlan.DayPlan[0].PlanInfosForDisplay)
                    {
                        if (t.CruiseIndex == cruiseNo)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// 是否加载完毕
        /// </summary>
        public bool IsLoaded { get => GetProperty(() => IsLoaded); set => SetProperty(() => IsLoaded, value); }
        #endregion

        #region DelegateCommand

        private bool isCanDelete;

        public bool IsCanDelete { get => GetProperty(() => IsCanDelete); set { isCanDelete = value; SetProperty(() => IsCanDelete, value); } }

        private int _selectedIndex;

        /// <summary>
        /// A valid index reads lstPreset at that position to copy its IsGuard into
        /// IsContextMenuEnable and sets IsCanDelete to true, so the index must be valid for
        /// lstPreset. The minus command checks the delete authority itself; -1 clears both values.
        /// </summary>
        public int SelectedIndex { get => _selectedIndex;
            set
            {
                if (value == -1)
                {
                    IsCanDelete = false;
                    IsContextMenuEnable = 0;
                }
                else
                {
                    IsContextMenuEnable = lstPreset[value].IsGuard;
                    IsCanDelete = true;
                }
                _selectedIndex = value;
                RaisePropertyChanged(()=>SelectedIndex);
            }
        }

        private int _isContextMenuEnable;
        /// <summary>
        /// Holds the selected preset's IsGuard (1, -1 or 0), or 0 with no selection, for the
        /// context menu binding.
        /// </summary>
        public int IsContextMenuEnable { get => _isContextMenuEnable;
            set
            {
                _isContextMenuEnable = value;
                RaisePropertyChanged(()=>IsContextMenuEnable);
            }
        }

        DelegateCommand<MouseButtonEventArgs> listMouseDoubleClickCmd;
        public DelegateCommand<MouseButtonEventArgs> PresetListDoubleClick => listMouseDoubleClickCmd ?? (listMouseDoubleClickCmd = new DelegateCommand<MouseButtonEventArgs>(mbea =>
        {
            switch (mbea.ClickCount)
            {
                case 2:
                    break;
                default:
                    break;
            }
        }));

        /// <summary>
        /// 预置点命令
        /// </summary>
        DelegateCommand<string> _presetCmd;

        /// <summary>
        /// Dispatches on "add", "edit", "setguard" and "minus"; null or any other value does
        /// nothing.
        /// </summary>
        public DelegateCommand<string> PresetCmd => _presetCmd ?? (_presetCmd = new DelegateCommand<string>(
            p =>
            {
                if (p != null)
                {
                    switch (p)
                    {
                        case "add":
                            if (channel == null)
                            {
                                return;
                            }
                            // Add, edit and setguard all check the REALPLAY_PRESET_ADD authority
                            // of the module from GetUserModule(1).
                            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser?.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PRESET_ADD))
                            {
                                XHNotifyIcon.ShowFancyBalloon("没有新增预置位权限", "提示");
                                return;
                            }
                            NewPreset newPreset = new NewPreset(channel.Id)
                            {
                                Owner = Application.Current.MainWindow
                            };
                            newPreset.ShowDialog();
                            if (newPreset.DialogResult == true)
                            {
                                //添加预置位
                                int num = 1;
                                // The new number is the lowest gap in the sorted list. Starting at
                                // 1, each preset equal to the running value pushes it one higher,
                                // and the first larger number stops the scan. For presets 1, 2 and
                                // 4 the value becomes 2, then 3, then stops at 3; for 1, 2 and 3
                                // it ends at 4. If PresetLst is null, the dialog result is
                                // dropped.
                                if (PresetLst == null) return;
                                foreach (var pr in PresetLst)
                                {
                                    int i = pr.PresetNo;
                                    if (i > num)
                                    {
                                        break;
                                    }
                                    num = i + 1;
                                }
                                if (SetPreset(channel, "add", num,
                                        newPreset.GetPresettingName().Trim(), out List<Preset> presets))
                                {
                                    // For channels whose DvrTypeCode is "DH", the command thread
                                    // sleeps 500 ms before the reload, which blocks the UI thread
                                    // that runs the command.
                                    if (channel.DvrTypeCode == "DH")
                                    {
                                        Thread.Sleep(500);
                                    }
                                    XHNotifyIcon.ShowFancyBalloon("预置位[" + newPreset.GetPresettingName().Trim() + "]增加成功", "提示");
                                    LoadPreset();
                                    XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser?.Loginname, "013001110", "新增预置位", DateTime.Now, DateTime.Now, 0, channel.Id, "", "", "N");
                                }
                            }
                            break;

                        case "edit":
                            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser?.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PRESET_ADD))
                            {
                                XHNotifyIcon.ShowFancyBalloon("没有编辑预置位权限", "提示");
                                return;
                            }
                            if (SelectedIndex < 0)
                            {
                                XHNotifyIcon.ShowFancyBalloon("请先选择一个预置位", "提示");
                                return;
                            }
                            // Reads the name from PresetLst but the number at the same index,
                            // relying on PresetLst mirroring lstPreset. A rename is sent as "add"
                            // for the existing number; an unchanged name returns without any
                            // device call.
                            var name = PresetLst[SelectedIndex].PresetName;
                            NewPreset editPresetWindow = new NewPreset(channel.Id) { Title = "编辑预置位", Owner = Application.Current.MainWindow };
                            editPresetWindow.tbName.Text = name;
                            editPresetWindow.ShowDialog();
                            if (editPresetWindow.DialogResult == true)
                            {
                                if (name == editPresetWindow.GetPresettingName())
                                {
                                    return;
                                }
                                if (SetPreset(channel, "add", PresetLst[SelectedIndex].PresetNo,
                                        editPresetWindow.GetPresettingName(), out List<Preset> presets))
                                {
                                    if (channel.DvrTypeCode == "DH")
                                    {
                                        Thread.Sleep(500);
                                    }
                                    XHNotifyIcon.ShowFancyBalloon("预置位[" + editPresetWindow.GetPresettingName().Trim() + "]编辑成功", "提示");
                                    LoadPreset();
                                }
                            }
                            break;
                        case "setguard":
                            if (SelectedIndex < 0)
                            {
                                XHNotifyIcon.ShowFancyBalloon("请先选择一个预置位", "提示");
                                return;
                            }
                            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser?.GetUserModule(1)?.ModuleId,
                            FunctionalAuthorityCode.REALPLAY_PRESET_ADD))
                            {
                                XHNotifyIcon.ShowFancyBalloon("没有设置看守位权限", "提示");
                                return;
                            }
                            // The dialog is prefilled with the stored wait time only when this
                            // preset's guard is enabled. Confirming always sends flag 1 with
                            // operation type 0, enabling the guard on this preset.
                            NewGuardPosition editGuardPosition = new NewGuardPosition();
                            var preset = lstPreset[SelectedIndex];
                            if (preset.IsGuard == 1)
                            {
                                editGuardPosition.TimeSpan = preset.WaitTime;
                            }
                            editGuardPosition.ShowDialog();
                            if (editGuardPosition.DialogResult == true)
                            {
                                if (SetGuardPosition(channel, preset.PresetID, 1, (int)editGuardPosition.TimeSpan, 0, lstPreset[SelectedIndex].PresetNo))
                                {
                                    XHNotifyIcon.ShowFancyBalloon("看守位设置成功", "提示");
                                    LoadPreset();
                                }
                            }
                            break;
                        case "minus":
                            try
                            {
                                //判断是否选中删除项
                                if (SelectedIndex < 0)
                                {
                                    XHNotifyIcon.ShowFancyBalloon("请先选择要删除的预置位", "提示");
                                    return;
                                }
                                if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser?.GetUserModule(1)?.ModuleId,
                                    FunctionalAuthorityCode.REALPLAY_PRESET_DELETE))
                                {
                                    XHNotifyIcon.ShowFancyBalloon("没有删除预置位权限", "提示");
                                    return;
                                }
                                // Guards against an empty list and an index past its end, which
                                // happens if lstPreset was replaced after the selection was made.
                                if (lstPreset==null || lstPreset.Count < 1)
                                {
                                    return;
                                }
                                //判断选中下标是否在预置位集合下标中
                                if (lstPreset.Count <= SelectedIndex)
                                {
                                    XHNotifyIcon.ShowFancyBalloon("删除失败，请重新获取预置位后重试！", "提示");
                                    LogHelper.Logger.Info($"删除预置位失败，索引越界，预置位集合大小lstPreset.Count={lstPreset.Count},SeletectedIndex={SelectedIndex}");
                                    return;
                                }
                                var delPreset = lstPreset[SelectedIndex];
                                // A preset whose guard is enabled, or one used by any loaded
                                // cruise track, cannot be deleted; the cruise check runs only
                                // after the user confirms.
                                if (delPreset.IsGuard == 1)
                                {
                                    XHNotifyIcon.ShowFancyBalloon("请先停用看守功能再删除此预置位！", "提示");
                                    return;
                                }
                                var name2 = delPreset.PresetName;
                                if (MessageBoxService.ShowMessage("是否确定删除预置位[" + name2 + "]", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                {
                                    if (CheckPresetInCruise(delPreset))
                                    {
                                        XHNotifyIcon.ShowFancyBalloon("预置位在巡航轨迹中，无法删除", "提示");
                                        return;
                                    }
                                    if (SetPreset(channel, "delete", delPreset.PresetNo,
                                        delPreset.PresetName, out List<Preset> presets))
                                    {
                                        // On success the entry is removed locally and PresetLst is
                                        // rebuilt from lstPreset, keeping the two aligned without
                                        // asking the device again.
                                        lstPreset.RemoveAt(SelectedIndex);
                                        PresetLst = new ObservableCollection<Preset>(lstPreset);
                                        XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser?.Loginname, "013001111", "删除预置位", DateTime.Now, DateTime.Now, 0, channel.Id, "", "", "N");
                                        XHNotifyIcon.ShowFancyBalloon("预置位[" + name2 + "]删除成功", "提示");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                XHNotifyIcon.ShowFancyBalloon("删除预置位失败，请重试", "提示");
                                LogHelper.Logger.Error(ex);
                            }
                            break;
                    }
                }
            }));

        /// <summary>
        /// 检测此预置位是否在巡航轨迹中（无法删除）
        /// </summary>
        private bool CheckPresetInCruise(Preset preset)
        {
            // Compares PresetNo across every loaded track. A track whose points throw, for example
            // a point whose Preset did not resolve, is logged and skipped, so it does not block
            // deletion.
            if (PtzCruises == null || PtzCruises.Count == 0)
            {
                return false;
            }
            foreach (PtzCruise ptzCruise in PtzCruises)
            {
                try
                {
                    if (ptzCruise.CruisePoints.Any(p => p.Preset.PresetNo == preset.PresetNo))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error(ex);
                }
            }

            return false;
        }

        /// <summary>
        ///     设置预置位命令
        /// </summary>
        DelegateCommand<string> _setPresetCmd;

        public DelegateCommand<string> SetPresetCmd => _setPresetCmd ?? (_setPresetCmd = new DelegateCommand<string>(
            p =>
            {
                // Parses the parameter as an integer operation code and posts it on PtzStart
                // directly, without going through StartPtzCtrl.
                PtzOperationType opType = (PtzOperationType)int.Parse(p);
                Messenger.Default.Send(opType, MessengerTokenEnum.PtzStart);
            }));

        /// <summary>
        ///     开启云台方向移动
        /// </summary>
        DelegateCommand<string> _ptzCtrlCmd;

        public DelegateCommand<string> StartPtzCtrlCmd => _ptzCtrlCmd ?? (_ptzCtrlCmd = new DelegateCommand<string>(
            p =>
            {
                StartPtzCtrl(p);
            }));

        /// <summary>
        /// 检查用户操作云台权限
        /// </summary>
        /// <param name="pType"></param>
        /// <returns></returns>
        private bool CheckFuncAuth(PtzOperationType pType)
        {
            // Groups operations by the right they need. The eight directions and Stop share the
            // direction right, both zooms share the focus right, Lock and Unlock share the lock
            // right, and each other listed operation has its own. Any operation not listed is
            // refused.
            switch (pType)
            {
                case PtzOperationType.Left:
                case PtzOperationType.Right:
                case PtzOperationType.Up:
                case PtzOperationType.Down:
                case PtzOperationType.UpLeft:
                case PtzOperationType.UpRight:
                case PtzOperationType.DownLeft:
                case PtzOperationType.DownRight:
                case PtzOperationType.Stop:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_DIRECTION);
                case PtzOperationType.ZoomOut:
                case PtzOperationType.ZoomIn:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_FOCUS);
                case PtzOperationType.Light:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_LIGHT);
                case PtzOperationType.Wiper:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_WIPER);
                case PtzOperationType.FocusForward:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_FOCUSFORWARD);
                case PtzOperationType.FocusBack:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_FOCUSBACK);
                case PtzOperationType.ApertureMax:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_APERTUREMAX);
                case PtzOperationType.ApertureMin:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_APERTUREMIN);
                case PtzOperationType.Unlock:
                case PtzOperationType.Lock:
                    return FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1)?.ModuleId, FunctionalAuthorityCode.REALPLAY_PTZCTRL_LOCK);
                default:
                    return false;
            }
        }

        /// <summary>
        /// int.Parse means a non-numeric parameter throws. The operation is posted on PtzStart only
        /// when the user holds the matching right and BusinessParam.IsXinLingOnline is true;
        /// otherwise a balloon explains why.
        /// </summary>
        private void StartPtzCtrl(string p)
        {
            PtzOperationType opType = (PtzOperationType)int.Parse(p);
            if (!CheckFuncAuth(opType))
            {
                XHNotifyIcon.ShowFancyBalloon("没有操作云台的权限!", "提示");
                return;
            }
            if (!BusinessParam.IsXinLingOnline)
            {
                XHNotifyIcon.ShowFancyBalloon("正在连接信令服务器，请等待...", "提示");
                return;
            }
            Messenger.Default.Send(opType, MessengerTokenEnum.PtzStart);
        }

        /// <summary>
        /// 关闭云台方向移动命令
        /// </summary>
        DelegateCommand<string> _ptzCtrlCmdStop;

        public DelegateCommand<string> StopPtzCtrlCmd => _ptzCtrlCmdStop ?? (_ptzCtrlCmdStop = new DelegateCommand<string>(
            p =>
            {
                // Ignores its parameter and always stops with code "0".
                StopPtzCtrl("0");
            }));

        /// <summary>
        /// Stops are posted on PtzStop, the counterpart of the PtzStart message that StartPtzCtrl
        /// sends, and only while IsXinLingOnline is true.
        /// </summary>
        private void StopPtzCtrl(string p)
        {
            PtzOperationType opType = (PtzOperationType)int.Parse(p);
            if (!CheckFuncAuth(opType))
            {
                XHNotifyIcon.ShowFancyBalloon("没有操作云台的权限!", "提示");
            }
            if (!BusinessParam.IsXinLingOnline)
            {
                XHNotifyIcon.ShowFancyBalloon("正在连接信令服务器，请等待...", "提示");
                return;
            }
            Messenger.Default.Send(opType, MessengerTokenEnum.PtzStop);
        }

        /// <summary>
        ///     启动/取消3D定位
        /// </summary>
        DelegateCommand _set3DLocationCmd;

        public DelegateCommand Set3DLocationCmd => _set3DLocationCmd ?? (_set3DLocationCmd = new DelegateCommand(() =>
        {
            // Sends the current Is3DLocation value; the Real3DLocation handler updates the flag
            // afterwards.
            Messenger.Default.Send(Is3DLocation, MessengerTokenEnum.Set3DLocation);
        }));

        /// <summary>
        ///     开启/关闭AI功能
        /// </summary>
        private DelegateCommand _openOrCloseAICmd;

        /// <summary>
        /// Re-entry flag for OpenOrCloseAICmd; it is set at the start and cleared on every exit
        /// path, so clicks while a toggle is in flight are ignored.
        /// </summary>
        private bool _doingAi;

        /// <summary>
        /// Reads the current AI mode, refuses mixedTargetDetection, and queries the capture
        /// environment asynchronously with 3000 as the last argument. It then enables or disables
        /// AI depending on IsAIOpen. Each SDK failure shows the translated error, restores the
        /// arrow cursor and clears _doingAi before returning.
        /// </summary>
        public DelegateCommand OpenOrCloseAICmd => _openOrCloseAICmd ?? (_openOrCloseAICmd = new DelegateCommand(
            async () =>
            {
                if (_doingAi)
                {
                    return;
                }
                _doingAi = true;
                Application.Current.MainWindow.Cursor = Cursors.Wait;
                string aiMode = string.Empty;
                int res = XHPtzControlDal.XHAICameraModeOperation(AICameraOperationType.AI_CTRL_CMD_GET_MODE, channel.Id, ref aiMode);
                if (res != 0)
                {
                    var error = GB.Commons.XhSdkErrorHelp.GetErrorByCode(res);
                    XHNotifyIcon.ShowFancyBalloon($"获取AI模式失败：{error}", "提示");
                    Application.Current.MainWindow.Cursor = Cursors.Arrow;

                    _doingAi = false;
                    return;
                }
                if (aiMode == "mixedTargetDetection")
                {
                    XHNotifyIcon.ShowFancyBalloon($"暂不支持混合抓拍模式镜头AI操作", "提示");
                    Application.Current.MainWindow.Cursor = Cursors.Arrow;

                    _doingAi = false;
                    return;
                }
                var resT = await XHPtzControlDal.XHAICameraModeOperationAsync
                    (AICameraOperationType.AI_CTRL_CMD_GET_CAPTURE_ENV_QUERY, channel.Id, 3000);
                res = resT.Item1;
                if (res != 0)
                {
                    var error = GB.Commons.XhSdkErrorHelp.GetErrorByCode(res);
                    XHNotifyIcon.ShowFancyBalloon($"获取AI状态失败：{error}", "提示");
                    Application.Current.MainWindow.Cursor = Cursors.Arrow;
                    _doingAi = false;
                    return;
                }
                // Before enabling, the guard position of the first guard preset is switched off
                // through SetGuardEnabled(false).
                if (!IsAIOpen)
                {
                    SetGuardEnabled(false);
                    string aiResult = String.Empty;
                    res = XHPtzControlDal.XHAICameraModeOperation(AICameraOperationType.AICTRLSetModeAttributeEnable, channel.Id, ref aiResult);
                    if (res != 0)
                    {
                        var error = GB.Commons.XhSdkErrorHelp.GetErrorByCode(res);
                        XHNotifyIcon.ShowFancyBalloon($"开启AI功能失败：{error}", "提示");
                        Application.Current.MainWindow.Cursor = Cursors.Arrow;
                        _doingAi = false;
                        return;
                    }
                }
                else
                {
                    string aiResult = String.Empty;
                    res = XHPtzControlDal.XHAICameraModeOperation(AICameraOperationType.AICTRLSetModeAttributeDisable, channel.Id, ref aiResult);
                    if (res != 0)
                    {
                        var error = GB.Commons.XhSdkErrorHelp.GetErrorByCode(res);
                        XHNotifyIcon.ShowFancyBalloon($"关闭AI功能失败：{error}", "提示");
                        Application.Current.MainWindow.Cursor = Cursors.Arrow;
                        _doingAi = false;
                        return;
                    }
                }
                // res is 0 on every path that reaches here. The flag flips, and AiModeChange
                // carries the mode read at the start when opening, or "close" when closing, after
                // the first guard preset has been called up again.
                if (res == 0)
                {
                    IsAIOpen = !IsAIOpen;
                    Tuple<Channelinfo, string> obj = null;
                    if (IsAIOpen)
                    {
                        obj = new Tuple<Channelinfo, string>(channel, aiMode);
                    }
                    else
                    {
                        obj = new Tuple<Channelinfo, string>(channel, "close");
                        if(PresetLst != null)
                        {
                            // 打开预置位
                            foreach (var preset in PresetLst)
                            {
                                if (preset.IsGuard != 0)
                                {
                                    XHPtzControlDal.XHPtzPreSet(channel, PTZSetCmd.SetPreset, (short)preset.PresetNo, preset.PresetName);
                                    break;
                                }
                            }
                        }
                    }
                    Messenger.Default.Send(obj, MessengerTokenEnum.AiModeChange);
                    Application.Current.MainWindow.Cursor = Cursors.Arrow;
                    _doingAi = false;
                }
            }));

        /// <summary>
        ///     开启云台方向移动
        /// </summary>
        DelegateCommand<RoutedEventArgs> _startBarPtzCtrlCmd;

        /// <summary>
        /// Pressing and releasing a bar button pass the string from GetImageTag(p) to StartPtzCtrl
        /// and StopPtzCtrl, so both go through the same checks as the other PTZ commands.
        /// </summary>
        public DelegateCommand<RoutedEventArgs> StartBarPtzCtrlCmd => _startBarPtzCtrlCmd ?? (_startBarPtzCtrlCmd = new DelegateCommand<RoutedEventArgs>(
            p =>
            {
                StartPtzCtrl(GetImageTag(p));
            }));

        /// <summary>
        /// 关闭云台方向移动命令
        /// </summary>
        DelegateCommand<RoutedEventArgs> _stopBarPtzCtrlCmd;

        public DelegateCommand<RoutedEventArgs> StopBarPtzCtrlCmd => _stopBarPtzCtrlCmd ?? (_stopBarPtzCtrlCmd = new DelegateCommand<RoutedEventArgs>(
            p =>
            {
                StopPtzCtrl(GetImageTag(p));
            }));

        /// <summary>
        /// 消息弹出框服务对象
        /// </summary>
        public IMessageService MessageBoxService => this.GetService<IMessageService>();

        DelegateCommand _createCruiseCmd;

        public DelegateCommand CreateCruiseCmd => _createCruiseCmd ?? (_createCruiseCmd = new DelegateCommand(() =>
            {
                // Requires a loaded preset list and allows at most four tracks. The new track
                // takes the lowest index from 1 to 4 not in use; with tracks 1 and 3 present, it
                // gets 2.
                if (lstPreset == null)
                {
                    return;
                }
                if (PtzCruises == null)
                {
                    PtzCruises = new ObservableCollection<PtzCruise>();
                }
                if (PtzCruises.Count == 4)
                {
                    MessageBoxService.ShowMessage("巡航轨迹最多可添加4条!", "警告", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                int cruiseIndex = 1;
                var list = PtzCruises.Select(item => item.CruiseIndex);
                for (int index = 1; index <= 4; index++)
                {
                    if (!list.Contains(index))
                    {
                        cruiseIndex = index;
                        break;
                    }
                }
                // channel?.Id lets the dialog open even with no channel; it receives a copy of
                // lstPreset to choose points from.
                var model = new PtzCreateCruiseViewModel(channel?.Id, cruiseIndex)
                {
                    Title = "新增",
                    Presets = new ObservableCollection<Preset>(lstPreset)
                };
                // After the dialog commits, tracks are reloaded from the device rather than added
                // locally.
                model.CommitSuccessEvent += vmm =>
                {
                    LoadCruise(channel);
                };

                PtzCreateCruiseWindow window = new PtzCreateCruiseWindow(model);
                window.ShowDialog();
            }));

        /// <summary>
        /// Reserves an unmanaged buffer for four XH_CRUISE_TRACK structures, lets the SDK fill it,
        /// and marshals each returned track from its offset (structure size times i). The buffer is
        /// freed at the end.
        /// </summary>
        private void LoadCruise(Channelinfo cinfo)
        {
            IntPtr pId = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(XH_CRUISE_TRACK)) * 4);
            int uiItemCount = 0;
            int res = XHPtzControlDal.XHGetPtzCruiseList(cinfo?.Id, pId, 4, ref uiItemCount);
            List<PtzCruise> tmpList = new List<PtzCruise>();
            if (res == 0 && uiItemCount > 0)
            {
                XH_CRUISE_TRACK[] resultList = new XH_CRUISE_TRACK[uiItemCount];
                for (int i = 0; i < uiItemCount; i++)
                {
                    IntPtr nextIp = new IntPtr(pId.ToInt64() + Marshal.SizeOf(typeof(XH_CRUISE_TRACK)) * i);
                    resultList[i] = (XH_CRUISE_TRACK)Marshal.PtrToStructure(nextIp, typeof(XH_CRUISE_TRACK));
                }
                foreach (XH_CRUISE_TRACK track in resultList)
                {
                    // Tracks with no points are skipped. Points with a preset number of 0 or less
                    // are dropped, and the rest are numbered from 1 in order. Preset resolves
                    // against lstPreset and is null when that number is not in the list.
                    if (track.nTrackPointNum == 0)
                    {
                        continue;
                    }
                    var item = new PtzCruise()
                    {
                        CruiseIndex = (int)track.nCruiseIndex,
                        CruiseName = track.cTrackName,
                        PointNum = (int)track.nTrackPointNum,
                        CruisePoints = new List<PtzCruisePoint>()
                    };
                    int cruiseIndex = 0;
                    if (track.stTrackPoint != null)
                    {
                        foreach (var tp in track.stTrackPoint)
                        {
                            if (tp.nPresetIndex <= 0)
                            {
                                continue;
                            }
                            cruiseIndex++;
                            var cpoint = new PtzCruisePoint()
                            {
                                Index = cruiseIndex,
                                Speed = (int)tp.nSpeed,
                                Time = (int)tp.nDwellTime,
                                Preset = lstPreset.Find(p => p.PresetNo == tp.nPresetIndex),
                                Presets = new ObservableCollection<Preset>(lstPreset)
                            };
                            item.CruisePoints.Add(cpoint);
                        }
                    }
                    tmpList.Add(item);
                }
                // Orders tracks by ascending CruiseIndex through CruiseCompare.
                tmpList.Sort(new CruiseCompare());
            }
            // PtzCruises is replaced on the UI thread because this runs from the load thread or a
            // dialog callback; a failed read replaces it with an empty collection.
            Application.Current.Dispatcher.Invoke(() =>
            {
                PtzCruises = new ObservableCollection<PtzCruise>(tmpList);
            });
            Marshal.FreeHGlobal(pId);
        }

        /// <summary>
        /// Acts only on the first preset whose IsGuard is non-zero. Enabling does nothing if it is
        /// already 1 and otherwise sends flag 1; disabling does nothing if it is already -1 and
        /// otherwise sends -1. A reload follows each change, and nothing happens until PresetLst is
        /// loaded.
        /// </summary>
        private void SetGuardEnabled(bool isEnabled)
        {
            if (PresetLst == null)
            {
                return;
            }
            foreach (var preset in PresetLst)
            {
                if (preset.IsGuard == 0)
                {
                    continue;
                }
                if (isEnabled)
                {
                    if (preset.IsGuard == 1)
                    {
                        break;
                    }
                    SetGuardPosition(channel, preset.PresetID, 1, (int)preset.WaitTime, 2, preset.PresetNo);
                    LoadPreset();
                    return;
                }
                if (preset.IsGuard == -1)
                {
                    break;
                }
                SetGuardPosition(channel, preset.PresetID, -1, (int)preset.WaitTime, 2, preset.PresetNo);
                LoadPreset();
                return;
            }
        }

        /// <summary>
        /// 巡航比较类
        /// </summary>
        private class CruiseCompare : IComparer<PtzCruise>
        {
            public int Compare(PtzCruise x, PtzCruise y)
            {
                // Ascending by CruiseIndex; a null on either side compares as equal.
                if (x == null || y == null) return 0;
                return x.CruiseIndex - y.CruiseIndex;
            }
        }

        DelegateCommand _deleteCruiseCmd;

        public DelegateCommand DeleteCruiseCmd => _deleteCruiseCmd ?? (_deleteCruiseCmd = new DelegateCommand(() =>
        {
            // Deletion is refused while the track appears in the cruise plan, which is fetched
            // fresh. The device command uses code 4 with the track's index and name, and only
            // success removes the track from PtzCruises locally.
            var Cruise = SelectedCruise;
            if (Cruise == null) return;
            if (IfCruiseInPlan(Cruise.CruiseIndex))
            {
                XHNotifyIcon.ShowFancyBalloon("所选轨迹在计划中被使用，禁止删除", "提示");
                return;
            }
            OutParamsPTZCruise cruiseParam = new OutParamsPTZCruise();
            int ret = XHPtzControlDal.XHPtzSetCruise(channel.Id, 4u, SelectedCruise.CruiseIndex, SelectedCruise.CruiseName, 0, 0, 0, 0, ref cruiseParam);
            if (ret == 0)
            {
                PtzCruises.Remove(Cruise);
                XHNotifyIcon.ShowFancyBalloon("巡航轨迹删除成功", "提示");
            }
            else
            {
                Messenger.Default.Send(cruiseParam, MessengerTokenEnum.ShowComplementaryErrorMessageByCode);
            }
        }));

        DelegateCommand _editCruiseCmd;

        public DelegateCommand EditCruiseCmd => _editCruiseCmd ?? (_editCruiseCmd = new DelegateCommand(() =>
        {
            if (SelectedCruise == null) return;
            PtzCreateCruiseWindow win = new PtzCreateCruiseWindow();
            // The dialog edits a copy of the selected track's point list and gets a copy of
            // lstPreset; a commit reloads tracks from the device.
            var model = new PtzCreateCruiseViewModel(channel?.Id, SelectedCruise.CruiseIndex, new ObservableCollection<PtzCruisePoint>(SelectedCruise.CruisePoints))
            {
                Title = "编辑",
                IsEdit = true,
                Name = SelectedCruise.CruiseName,
                Presets = new ObservableCollection<Preset>(lstPreset)
            };
            model.CommitSuccessEvent += vmm =>
            {
                LoadCruise(channel);
            };

            win.DataContext = model;
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
        }));

        DelegateCommand<String> _actionCruiseCmd;

        /// <summary>
        /// "play" starts the selected track with code 5. "stop" sends code 6 with index 1 and an
        /// empty name, whatever is selected. Failures are posted as error messages, and other
        /// actions do nothing.
        /// </summary>
        public DelegateCommand<String> ActionCruiseCmd => _actionCruiseCmd ?? (_actionCruiseCmd = new DelegateCommand<string>(action =>
        {
            OutParamsPTZCruise cruiseParam = new OutParamsPTZCruise();
            if (action == "play")
            {
                if (SelectedCruise == null) return;
                int ret = XHPtzControlDal.XHPtzSetCruise(channel.Id, 5u, SelectedCruise.CruiseIndex, SelectedCruise.CruiseName, 0, 0, 0, 0, ref cruiseParam);
                if (ret != 0)
                {
                    Messenger.Default.Send(cruiseParam, MessengerTokenEnum.ShowComplementaryErrorMessageByCode);
                }
            }
            else if (action == "stop")
            {
                int ret = XHPtzControlDal.XHPtzSetCruise(channel.Id, 6u, 1, "", 0, 0, 0, 0, ref cruiseParam);
                if (ret != 0)
                {
                    Messenger.Default.Send(cruiseParam, MessengerTokenEnum.ShowComplementaryErrorMessageByCode);
                }
            }
        }));

        /// <summary>
        /// 管理轮巡计划
        /// </summary>
        DelegateCommand _planCruiseCmd;

        public DelegateCommand PlanCruiseCmd => _planCruiseCmd ?? (_planCruiseCmd = new DelegateCommand(() =>
            {
                // Needs at least one track and a readable plan before opening the plan dialog.
                if (PtzCruises == null || PtzCruises.Count == 0)
                {
                    XHNotifyIcon.ShowFancyBalloon("必须先添加巡航轨迹", "提示");
                    return;
                }
                int ret = GetCruisePlan(channel, out var obj);
                CruisePlan = obj;
                if (CruisePlan != null)
                {
                    GetCurrentCruiseFormPlan();
                    // The dialog gets the tracks plus a pseudo entry with CruiseIndex -1, and a
                    // clone of the plan, so CruisePlan is replaced only when the dialog commits;
                    // SelectedCruise is then recomputed from the new plan.
                    ObservableCollection<PtzCruise> cruises = new ObservableCollection<PtzCruise>(PtzCruises)
                    {
                        new PtzCruise
                        {
                            CruiseName = "删除",
                            CruiseIndex = -1
                        }
                    };
                    CruisePlanInfoModel plan = CruisePlan.Clone();
                    PtzPlanCruiseViewModel vm = new PtzPlanCruiseViewModel(channel?.Id, cruises, plan);
                    vm.CommitSuccessEvent += vmm =>
                    {
                        CruisePlan = vm.CruisePlan;
                        GetCurrentCruiseFormPlan();
                    };
                    PtzPlanCruiseWindow win = new PtzPlanCruiseWindow(vm) { Owner = Application.Current.MainWindow };
                    win.ShowDialog();
                    return;
                }
                // Reached only when the plan could not be read; ret holds the SDK code, or -1
                // after an exception.
                string err = LansaLin.GB.Commons.XhSdkErrorHelp.GetErrorByCode(ret);
                XHNotifyIcon.ShowFancyBalloon("获取轮巡计划失败:" + err, "错误");
            }));
        #endregion

        #region 获取消息
        class PresetJson
        {
            public String CameraID { get; set; }
            public String UserID { get; set; }
            public String PresetNo { get; set; }
        }

        class GuardJson
        {
            public String CameraID { get; set; }
            public String UserID { get; set; }
            public String ID { get; set; }
            public int Flag { get; set; }
        }
        #endregion

        /// <summary>
        /// 获取操作云台失败原因
        /// </summary>
        /// <param name="code"></param>
        /// <param name="userId"></param>
        /// <param name="cameraId"></param>
        /// <returns></returns>
        public String GetMessageByCode(int code, String userId, String cameraId)
        {
            // Returns an empty string for code 0; other codes produce a message naming the user
            // involved.
            String result = String.Empty;
            if (code == 0)
            {
                return result;
            }
            var user = userId;
            try
            {
                // The user is shown as "organization:name" from the server lookup, or as unknown
                // when there is no id; if the lookup throws, the raw id is kept.
                if (!String.IsNullOrEmpty(userId))
                {
                    var userMessage = UserInfoServerContext.FindUserAndOrgInfoByUserId(userId);
                    user = String.Format("{0}:{1}", userMessage.UserMap.OrgName, userMessage.UserMap.Name);
                }
                else
                {
                    user = "未知";
                }
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
            }

            switch (code)
            {
                case (int)XHErrorCode.GBE_32_LO_REMOTEUSERINUSE:
                    result = String.Format("用户[{0}]在操作云台", user);
                    break;
                case (int)XHErrorCode.GBE_32_LO_LOCALHONERINUSE:
                    result = String.Format("用户[{0}]在操作云台", user);
                    break;
                case (int)XHErrorCode.GBE_32_LO_STOP_BY_REMOTEUSER:
                    result = String.Format("云台操作被[{0}]中断", user);
                    // Interruption, lock takeover by another user and lock timeout also post the
                    // camera id with Stop or Lock on LiveViewPTZLockMessageToken.
                    Messenger.Default.Send(new KeyValuePair<string, PtzOperationType>(cameraId, PtzOperationType.Stop), MessengerTokenEnum.LiveViewPTZLockMessageToken);
                    break;
                case (int)XHErrorCode.GBE_32_LO_SUCCESS:
                    // Compares the current user's id with the reporting user to tell a successful
                    // takeover from one made by someone else.
                    if (((XHBaseEntity)XHBase.CurrentUser).UserId == userId)
                    {
                        result = String.Format("云台锁抢占成功");
                    }
                    else
                    {
                        result = String.Format("云台锁被[{0}]抢占", user);
                        Messenger.Default.Send(new KeyValuePair<string, PtzOperationType>(cameraId, PtzOperationType.Lock), MessengerTokenEnum.LiveViewPTZLockMessageToken);
                    }
                    break;
                case (int)XHErrorCode.GBE_32_LO_LOCK:
                    // When the current user's identity contains the administrator marker string,
                    // no text is returned. Instead, a confirmation box offers to take over the
                    // lock, and Yes calls StartPtzCtrl with the Lock operation, which still goes
                    // through the authority and connection checks.
                    if (XHBase.CurrentUser.UserIdentity.Contains("管理员"))
                    {
                        result = String.Empty;
                        if (XHMessageBox.Show("云台被锁，该账号是管理员账号，是否强制解锁？", "提醒", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            StartPtzCtrl(((int)PtzOperationType.Lock).ToString());
                        }
                    }
                    else
                    {
                        result = String.Format("云台被[{0}]加锁，请联系加锁人或管理员解锁", user);
                    }
                    break;
                case (int)XHErrorCode.GBE_32_LO_LOCAKTIMEROUT:
                    result = String.Format("云台锁超时");
                    Messenger.Default.Send(new KeyValuePair<string, PtzOperationType>(cameraId, PtzOperationType.Lock), MessengerTokenEnum.LiveViewPTZLockMessageToken);
                    break;
                case (int)XHErrorCode.GBE_32_LO_SERVER_ERROR:
                    result = "云台服务异常，请检查";
                    break;
                // This timeout code yields an empty result.
                case (int)XHErrorCode.GBE_31_NETWORK_SDK_E_ZINF_TIME_OUT:
                    break;
                default:
                    // Any other code is translated through the SDK error table and logged with its
                    // number.
                    var errorMessage = XhSdkErrorHelp.GetErrorByCode(code);
                    result = "云台控制错误：" + errorMessage;
                    LogHelper.Logger.Error($"云台控制错误，错误码：{code}");
                    break;
            }
            return result;
        }
    }
}
