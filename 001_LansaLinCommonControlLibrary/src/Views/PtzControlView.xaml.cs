/*
 * Hosts the PTZ (pan-tilt-zoom) control pad, bound to the shared PtzControlViewModel.Instance. The
 * constructor subscribes to PTZ result messages and system notices and shows them as tray
 * balloons. It also hooks the main window's hot keys and forwards them as messenger messages while
 * PTZ control is allowed and the view is in a window. Hot keys are registered on Loaded, and again
 * whenever the hot-key settings change. A bool message toggles them while the view is loaded.
 * Clicking a preset checks the user's rights, moves the camera to that preset, reports a non-zero
 * result through the same messenger token, and writes an operation log.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Model;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Commons;
using LansaLin.Commons.HotKey;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.GB.Commons;
using LansaLin.IModule;
using LansaLin.XHLog;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// PtzControlView.xaml 的交互逻辑
    /// </summary>
    public partial class PtzControlView : UserControl
    {
        /// <summary>
        /// One hook per view instance, on the application's main window; register and unregister
        /// calls all go through it.
        /// </summary>
        private IHotKeysAPI _hotKeysApi;

        public PtzControlView()
        {
            this.InitializeComponent();
            this.Loaded += PtzControlView_Loaded;
            this.Unloaded += PtzControlView_Unloaded;
            this.DataContext = PtzControlViewModel.Instance;
            // The three result types share one token; the messenger routes by message type as well
            // as token, so each handler gets only its own type and turns the result code into
            // text.
            Messenger.Default.Register<OutParamsPTZControl>(this, MessengerTokenEnum.云台预置位结果, (p) =>
            {
                var message = PtzControlViewModel.Instance.GetMessageByCode(p.nResult, p.sUserId, p.nReserve1);
                if (!string.IsNullOrEmpty(message))
                {
                    XHNotifyIcon.ShowFancyBalloon(message, "提示");
                }
            });
            Messenger.Default.Register<OutParamsPTZPreset>(this, MessengerTokenEnum.云台预置位结果, (p) =>
            {
                var message = PtzControlViewModel.Instance.GetMessageByCode(p.nResult, p.sUserId, p.sReserve1);
                if (!string.IsNullOrEmpty(message))
                {
                    XHNotifyIcon.ShowFancyBalloon(message, "提示");
                }
            });
            Messenger.Default.Register<OutParamsPTZCruise>(this, MessengerTokenEnum.云台预置位结果, (p) =>
            {
                var message = PtzControlViewModel.Instance.GetMessageByCode(p.nResult, p.sUserId, p.sReserve1);
                if (!string.IsNullOrEmpty(message))
                {
                    XHNotifyIcon.ShowFancyBalloon(message, "提示");
                }
            });
            Messenger.Default.Register<string>(this, MessengerTokenEnum.显示系统通知消息, (msg) =>
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    XHNotifyIcon.ShowFancyBalloon(msg, "提示");
                }
            });

            this._hotKeysApi = new HotKeyboardHook(System.Windows.Application.Current.MainWindow);
            this._hotKeysApi.KeyDown += _hotKeysApi_KeyDown;
            this._hotKeysApi.KeyUp += _hotKeysApi_KeyUp;
            // A settings change drops all keys and registers the new set; RegisterHotKey returns
            // early when num-pad PTZ is off, so in that case the keys stay cleared.
            HotHeySettingManager.Changed += (sender, a) =>
            {
                this._hotKeysApi.UnRegisterAll();
                this.RegisterHotKey();
            };
        }

        private void _hotKeysApi_KeyUp(object sender, HotKeys entity)
        {
            // Any key release sends the configured PTZ stop hot key, whichever key was released,
            // so a held movement ends when its key is let go.
            if (this.ViewModel.IsCanPtzCtrl && Window.GetWindow(this) != null)
            {
                var RealPtzControl = HotHeySettingManager.GetHotKeys(EHotKeySetting.RealPTZControlStop); ///获取云台停止热键
                Messenger.Default.Send<HotKeys>(RealPtzControl, MessengerTokenEnum.键盘快捷键操作视频画面);
            }
        }

        private void _hotKeysApi_KeyDown(object sender, HotKeys entity)
        {
            // The key is forwarded only while PTZ control is allowed and this view is in a window.
            if (this.ViewModel.IsCanPtzCtrl && Window.GetWindow(this) != null)
            {
                Messenger.Default.Send<HotKeys>(entity, MessengerTokenEnum.键盘快捷键操作视频画面);
            }
        }

        private PtzControlViewModel ViewModel
        {
            // Falls back to the singleton when DataContext is not a PtzControlViewModel.
            get { return this.DataContext as PtzControlViewModel ?? PtzControlViewModel.Instance; }
        }
        private void PtzControlView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Only the enable/disable subscription added in Loaded is removed here; the
            // constructor's subscriptions and the registered hot keys remain.
            Messenger.Default.Unregister<bool>(this, MessengerTokenEnum.启用云台快捷键);
        }

        private void PtzControlView_Loaded(object sender, RoutedEventArgs e)
        {
            // True registers the PTZ hot keys and false removes all of them. The subscription is
            // made on each load and removed on each unload, so repeated loads do not stack
            // handlers.
            Messenger.Default.Register<bool>(this, MessengerTokenEnum.启用云台快捷键, (tp) =>
            {
                if (tp)
                {
                    this.RegisterHotKey();
                }
                else
                {
                    this.UnRegisterHotKey();
                }
            });

            this.RegisterHotKey();
        }

        /// <summary>
        /// 预置位 选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var selectedIndex = this.listBox.SelectedIndex;
                if (selectedIndex < 0)
                {
                    return;
                }
                var selectedPreset = this.listBox.Items[selectedIndex] as Preset;
                // Without the real-play preset right, the user gets a balloon and the camera is
                // not moved.
                if (!FunctionalAuthorityDal.CheckFunctionOperate(ModulePluginType.实时浏览, FunctionalAuthorityCode.REALPLAY_PRESET_POSITION))
                {
                    XHNotifyIcon.ShowFancyBalloon("没有定位预置位的权限.", "提示");
                    return;
                }
                // The camera stored in PtzControlViewModel.channel moves to the preset's number. A
                // non-zero nResult is sent under the result token so the matching handler shows
                // its message.
                var presetResult = XHPtzControlDal.XHPtzPreSet(PtzControlViewModel.channel, PTZSetCmd.GOTO_PRESET, (short) selectedPreset.PresetNo, selectedPreset.PresetName);

                if (presetResult.nResult != 0)
                {
                    Messenger.Default.Send(presetResult,MessengerTokenEnum.云台预置位结果);
                }

                // The operation is logged after the call, whatever the result. In the catch block
                // the same code is logged with status 2 and the exception text.
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013001112", "云台控制-选择预置位列表项,预置位名称：" + selectedPreset.PresetName +",镜头名称："+PtzControlViewModel.channel.Channelname, DateTime.Now, DateTime.Now, 0, PtzControlViewModel.channel.Id, "", "", "N");
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
                var selectedPreset = this.listBox.Items[this.listBox.SelectedIndex] as Preset;
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013001112", "云台控制-选择预置位列表项异常,预置位名称：" + selectedPreset?.PresetName + ",镜头名称：" + PtzControlViewModel.channel.Channelname, DateTime.Now,
                    DateTime.Now, 2, PtzControlViewModel.channel.Id, "00001", ex.Message, "N");
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }

        /// <summary>
        /// Pressing a pad button starts the PTZ operation whose code is the button's Tag.
        /// </summary>
        private void PtzButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.ViewModel.IsMousePressed = true;
            this.ViewModel.StartPtzCtrlCmd.Execute((string)((FrameworkElement)sender).Tag);
        }

        /// <summary>
        /// Releasing it stops the camera (the button holds the mouse capture, so the release comes
        /// here even off the button).
        /// </summary>
        private void PtzButton_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ViewModel.IsMousePressed = false;
            this.ViewModel.StopPtzCtrlCmd.Execute((string)((FrameworkElement)sender).Tag);
        }

        /// <summary>注册一次性热键-上下左右停</summary>
        private void RegisterHotKey()
        {
            if (!CacheData.CanNumPadPtzControl)
            {
                return;
            }
            var keys = HotHeySettingManager.GetPTZControlHotKeys();
            this._hotKeysApi.Register(keys);
        }

        private void UnRegisterHotKey()
        {
            this._hotKeysApi.UnRegisterAll();
        }

    }
}
