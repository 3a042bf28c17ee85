/*
 * Wraps one camera's channel record for a video tile and turns its protocol and status into a
 * display state that bindings can follow. The constructor sets CameraType once from the camera's
 * protocol and status. Patrol handle, status and run type are set from outside. The double-click
 * command works only while PatrolStatus is Normal. When it runs, it sends the camera through the
 * DevExpress Messenger and may toggle IsChecked, which raises IsCheckedChanged for listeners.
 * JumpToMap also sends messages through the Messenger, first to switch the map plugin and then to
 * locate the camera.
 */
using DevExpress.Mvvm;
using System;
using System.Windows;
using LansaLin.Commons;
using LansaLin.CommonControlLibrary.Views;
using LansaLin.Entities;
using LansaLin.IModule;
using DevExpress.Mvvm;
using ColorCameraStatus = LansaLin.Entities.ColorCameraStatus;
using Channelinfo = LansaLin.Entities.Channelinfo;
using LansaLin.XHLog;
using LansaLin.Service;
using System.Windows.Controls;
using LansaLin.Tools;
using LansaLin.Models.Entities;
using LansaLin.CommonControlLibrary.Bll;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// 摄像机视图模型
    /// </summary>
    public class CameraViewModel : ViewModelBase
    {
        /// <summary>
        ///  选择状态改变事件处理
        /// </summary>
        public event EventHandler IsCheckedChanged;

        /// <summary>
        /// 摄像机信息
        /// </summary>
        public Channelinfo Channelinfo { get; set; }

        /// <summary>
        /// 是否正在预览中
        /// </summary>
        public bool IsPlaying
        {
            get { return GetProperty(() => IsPlaying); }
            set { SetProperty(() => IsPlaying, value); }
        }

        /// <summary>
        /// 视频质量
        /// </summary>
        public CameraEnum CameraType
        {
            get { return GetProperty(() => CameraType); }
            set
            {
                SetProperty(() => CameraType, value);
            }
        }

        /// <summary>
        /// 建设类型ID(0:建设;1:已建;2:行业用户)
        /// </summary>
        public int Constcategoryid
        {
            get { return GetProperty(() => Constcategoryid); }
            set { SetProperty(() => Constcategoryid, value); }
        }

        /// <summary>
        ///  是否显示摄像机的选择按钮
        /// </summary>
        public bool IsShowCheckBox
        {
            get { return GetProperty(() => IsShowCheckBox); }
            set { SetProperty(() => IsShowCheckBox, value); }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked
        {
            get { return GetProperty(() => IsChecked); }
            // The callback passed to SetProperty raises IsCheckedChanged when the stored value
            // changes, so a toggle from the view or from the double-click command notifies
            // listeners.
            set { SetProperty(() => IsChecked, value, onIsCheckedChanged); }
        }

        /// <summary>
        /// 巡逻组句柄
        /// </summary>
        public uint PatrolHandle
        {
            get { return GetProperty(() => PatrolHandle); }
            set { SetProperty(() => PatrolHandle, value); }
        }

        /// <summary>
        /// 巡逻状态
        /// </summary>
        public PatrolGroupStatusEnum PatrolStatus
        {
            get { return GetProperty(() => PatrolStatus); }
            set { SetProperty(() => PatrolStatus, value); }
        }

        /// <summary>
        /// 巡逻类型
        /// </summary>
        public PatrolGroupRunTypeEnum PatrolRunType
        {
            get { return GetProperty(() => PatrolRunType); }
            set { SetProperty(() => PatrolRunType, value); }
        }

        private void onIsCheckedChanged()
        {
            IsCheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Built on the first read of MouseDoubleClickCmd and reused afterwards, so every binding
        /// gets the same command instance.
        /// </summary>
        private DelegateCommand _mouseDoubleClickCmd;

        /// <summary>
        /// 双击视频块
        /// </summary>
        public DelegateCommand MouseDoubleClickCmd
        {
            get
            {
                return _mouseDoubleClickCmd ?? (_mouseDoubleClickCmd = new DelegateCommand(() =>
                {
                    // The gesture is ignored unless the patrol state is Normal.
                    if (PatrolStatus != PatrolGroupStatusEnum.Normal)
                        return;

                    // The camera is broadcast whether or not check boxes are shown; any recipient
                    // registered for this token gets the channel record.
                    Messenger.Default.Send(Channelinfo, MessengerTokenEnum.SelectOriginalScreenCamera);
                    // Selection is toggled only in check-box mode; in that case IsCheckedChanged
                    // follows through the IsChecked setter.
                    if (IsShowCheckBox)
                        IsChecked = !IsChecked;
                }));
            }
        }

        /// <summary>
        /// Copies the category id and picks CameraType from two switches, first on the protocol and
        /// then on CameraStatus1. For example, an RTMP camera with status ON gets NormalRTMPOnLine,
        /// and an RTSP camera with any status other than OFF or ON gets NormalRTSP.
        /// </summary>
        public CameraViewModel(Channelinfo channelinfo)
        {
            Channelinfo = channelinfo;
            Constcategoryid = channelinfo.Constcategoryid;
            // A protocol without a case here leaves CameraType unset.
            switch (channelinfo.CameraType)
            {
                case Entities.CameraType.RTSP:
                    switch (channelinfo.CameraStatus1)
                    {
                        case CameraStatus.OFF:
                            CameraType = CameraEnum.StreamOff;
                            break;
                        case CameraStatus.ON:
                            CameraType = CameraEnum.StreamOnLine;
                            break;
                        default:
                            CameraType = CameraEnum.NormalRTSP;
                            break;
                    }
                    break;
                case Entities.CameraType.RTMP:
                    switch (channelinfo.CameraStatus1)
                    {
                        case CameraStatus.OFF:
                            CameraType = CameraEnum.NormalRTMPOffLine;
                            break;
                        case CameraStatus.ON:
                            CameraType = CameraEnum.NormalRTMPOnLine;
                            break;
                        default:
                            CameraType = CameraEnum.NormalRTMPError;
                            break;
                    }
                    break;
                // These four protocols share the generic Off, On and Error states.
                case Entities.CameraType.PhoneNumber:
                case Entities.CameraType.KuoShi:
                case Entities.CameraType.Percept:
                case Entities.CameraType.HK:
                    switch (channelinfo.CameraStatus1)
                    {
                        case CameraStatus.OFF:
                            CameraType = CameraEnum.Off;
                            break;
                        case CameraStatus.ON:
                            CameraType = CameraEnum.On;
                            break;
                        default:
                            CameraType = CameraEnum.Error;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 显示设备信息页面
        /// </summary>
        public void ShowEquipmentInformation()
        {
            // ShowDialog is modal, so the call returns only after the information window is
            // closed.
            EquipmentInformationWindow equipmentInformation = new EquipmentInformationWindow(Channelinfo);
            equipmentInformation.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            equipmentInformation.ShowDialog();
        }

        /// <summary>
        /// 单击定位摄像头
        /// </summary>
        public void JumpToMap()
        {
            // The balloon appears only when both coordinates are exactly zero; a camera with only
            // one zero coordinate still goes on to the map.
            if (Channelinfo?.Px == 0.00 && Channelinfo?.Py == 0.00)
            {
                XHNotifyIcon.ShowFancyBalloon("摄像头没有配置经纬度", "提示");

                return;
            }

            // The map plugin switch is sent before the locate request, and both go out in this
            // order on every successful call.
            Messenger.Default.Send(ModulePluginType.VirtualMap, MessengerTokenEnum.SwitchMapPlugin);
            Messenger.Default.Send(Channelinfo, MessengerTokenEnum.LocateCameraOnMap);
        }
    }
}
