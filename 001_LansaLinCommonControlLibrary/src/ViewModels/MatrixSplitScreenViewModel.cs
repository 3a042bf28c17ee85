/*
 * Holds one split region of a video-wall plan. The constructor copies the region's channels into
 * Cameras and sets its description and on-wall rectangle. StartMatrixChannel sends a channel to
 * the region on a background task, then SetPlayingCamera updates HasSingle, cameraOnScreen and
 * CamerasDescription. StopMatrixChannel takes a single channel off the wall and restores the
 * multi-camera description. Live video playback is handed to delegates set from outside and is
 * gated by NeedPlayRealTimeVideo.
 */
using DevExpress.Mvvm;
using LansaLin.CommonControlLibrary.Common;
using LansaLin.CommonControlLibrary.Converters;
using LansaLin.CommonControlLibrary.Bll;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using LansaLin.Models.Entities;
using System.Data;
using LansaLin.Entities;
using LansaLin.Dal.Commons;
using LansaLin.Commons;
using LansaLin.GB.Commons;
using System.Threading.Tasks;
using LansaLin.GB.ServerContext;
using LansaLin.Service.ServerContext;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// Bindable properties use DevExpress ViewModelBase GetProperty/SetProperty, so each assignment
    /// raises PropertyChanged.
    /// </summary>
    public class MatrixSplitScreenViewModel : ViewModelBase
    {
        /// <summary>
        /// 撤销、删除操作时使用该属性
        /// </summary>
        public DataRowState DataState { get; set; } = DataRowState.Detached;

        /// <summary>
        /// Leaves Cameras null, which is why SetPlayingCamera checks Cameras for null before using
        /// it.
        /// </summary>
        public MatrixSplitScreenViewModel()
        {
        }

        public MatrixSplitScreenViewModel(MatrixPlanInfoViewModel plan, XHSplitScreen splitScreen)
        {
            PlanInfo = plan;
            // Cameras must exist before setSplitScreen runs, because that method adds the region's
            // channels into it.
            Cameras = new ObservableCollection<Channelinfo>();
            GroupColorBrush = GroupBrushHelper.GetDefaultBrush();
            setSplitScreen(splitScreen);

            // Sets the default rotation interval of 10, along with the starting visibility of the
            // canvas and the content.
            Displaytimeinterval = 10;
            CanvasVisibility = Visibility.Collapsed;
            ContentVisibility = Visibility.Visible;
        }

        /// <summary>
        /// 电视墙方案
        /// </summary>
        public MatrixPlanInfoViewModel PlanInfo
        {
            get { return GetProperty(() => PlanInfo); }
            set { SetProperty(() => PlanInfo, value); }
        }

        /// <summary>
        /// 屏幕模型
        /// </summary>
        public XHSplitScreen ScreenModel
        {
            get { return GetProperty(() => ScreenModel); }
            set { SetProperty(() => ScreenModel, value); }
        }

        public Rect Rectangle
        {
            get { return GetProperty(() => Rectangle); }
            set { SetProperty(() => Rectangle, value); }
        }

        /// <summary>
        /// 屏幕上播放的所有镜头
        /// </summary>
        public ObservableCollection<Channelinfo> Cameras
        {
            get { return GetProperty(() => Cameras); }
            set { SetProperty(() => Cameras, value); }
        }

        /// <summary>
        /// 屏幕上镜头描述
        /// </summary>
        public string CamerasDescription
        {
            get { return GetProperty(() => CamerasDescription); }
            // Copies the GB_Code of the current cameraOnScreen into CamerasId on every assignment.
            // cameraOnScreen must therefore be updated before the description, which
            // SetPlayingCamera does in each branch. During construction cameraOnScreen is still
            // null, so CamerasId becomes null.
            set { CamerasId = cameraOnScreen?.GB_Code;SetProperty(() => CamerasDescription, value); }
        }

        /// <summary>
        /// 画面正在播放镜头的国标编码
        /// </summary>
        public string CamerasId
        {
            get { return GetProperty(() => CamerasId); }
            set { SetProperty(() => CamerasId, value); }
        }       


        /// <summary>
        /// 解码器对应的名称
        /// </summary>
        public string DecoderName
        {
            get { return GetProperty(() => DecoderName); }
            set { SetProperty(() => DecoderName, value); }
        }

        /// <summary>
        /// 解码器输出通道
        /// </summary>
        public string DecoderOutChannelName
        {
            get { return GetProperty(() => DecoderOutChannelName); }
            set { SetProperty(() => DecoderOutChannelName, value); }
        }

        /// <summary>
        /// 解码器输出通道数字
        /// </summary>
        public int DecoderOutChannelMun
        {
            // Strips "DVI" and parses the rest, so "DVI3" gives 3. Any text that doesn't parse
            // gives 0, because TryParse leaves num at 0 on failure. DecoderOutChannelName must be
            // set before this is read, since Replace is called on it directly.
            get
            {
                int num = 0;
                int.TryParse(this.DecoderOutChannelName.Replace("DVI",""),out num);
                return num;
            }
        }

        /// <summary>
        /// 解码器输出通道数字
        /// </summary>
        public string DecoderOutChannelByName
        {
            get { return GetProperty(() => DecoderOutChannelByName); }
            set { SetProperty(() => DecoderOutChannelByName,value); }
        }

        /// <summary>
        /// 轮巡额 时间
        /// </summary>
        public int Displaytimeinterval
        {
            get { return GetProperty(() => Displaytimeinterval); }
            set { SetProperty(() => Displaytimeinterval, value); }
        }

        /// <summary>
        /// 分屏的分组颜色属性
        /// </summary>
        public Brush GroupColorBrush
        {
            get { return GetProperty(() => GroupColorBrush); }
            set { SetProperty(() => GroupColorBrush, value); }
        }

        /// <summary>
        /// 分屏是否被选中
        /// </summary>
        public bool Selected
        {
            get { return GetProperty(() => Selected); }
            set { SetProperty(() => Selected, value); }
        }

        /// <summary>
        /// 输出插件
        /// </summary>
        public Visibility CanvasVisibility
        {
            get { return GetProperty(() => CanvasVisibility); }
            set { SetProperty(() => CanvasVisibility, value); }
        }

        /// <summary>
        /// 内容插件
        /// </summary>
        public Visibility ContentVisibility
        {
            get { return GetProperty(() => ContentVisibility); }
            set { SetProperty(() => ContentVisibility, value); }
        }

        /// <summary>
        /// 字符串描述
        /// </summary>
        public string Content
        {
            get { return GetProperty(() => Content); }
            set { SetProperty(() => Content, value); }
        }

        /// <summary>
        /// 分屏是否为单屏
        /// </summary>
        public bool HasSingle
        {
            get { return GetProperty(() => HasSingle); }
            set { SetProperty(() => HasSingle, value); }
        }

        /// <summary>
        /// 单屏时的镜头模型
        /// </summary>
        public Channelinfo cameraOnScreen
        {
            get { return GetProperty(() => cameraOnScreen); }
            set { SetProperty(() => cameraOnScreen, value); }
        }
        /// <summary>
        /// 播放实时视频代理
        /// </summary>
        public PlayVideoDelegate PlayRealTimeVideoDelegate { get; set; }
        /// <summary>
        /// 停止播放实时视频代理
        /// </summary>
        public StopVideoDelegate StopRealTimeVideoDelegate { get; set; }


        /// <summary>
        /// 是否允许播放实时视频
        /// </summary>
        public bool NeedPlayRealTimeVideo
        {
            get { return GetProperty(() => NeedPlayRealTimeVideo); }
            set { SetProperty(() => NeedPlayRealTimeVideo, value); }
        }


        /// <summary>
        /// Signature for the handler that plays live video of a channel in a given screen region;
        /// the owner assigns it through PlayRealTimeVideoDelegate.
        /// </summary>
        public delegate void PlayVideoDelegate(XHSplitScreen screen, Channelinfo channelinfo);
        
        /// <summary>
        /// Signature for the handler that stops live video in a region; the owner assigns it
        /// through StopRealTimeVideoDelegate.
        /// </summary>
        public delegate void StopVideoDelegate(XHSplitScreen screen);
        /// <summary>
        /// 构造分屏
        /// </summary>
        /// <param name="splitScreen"></param>
        private void setSplitScreen(XHSplitScreen splitScreen)
        {
            // splitScreen must be non-null, because it is dereferenced here and again when
            // Rectangle is built.
            ScreenModel = splitScreen;              
            if (splitScreen.Channels != null)
            {
                foreach (var cc in splitScreen.Channels)
                {
                    Cameras.Add(cc);
                }
            }

            //设置分屏尺寸
            if (Cameras.Count == 0)
            {
                // The description depends on the channel count: 0 gives "none configured", 1 gives
                // the camera's name, and for example 3 gives "3 cameras rotating".
                CamerasDescription = "没有配置镜头";
            }
            else if (Cameras.Count == 1)
            {
                CamerasDescription = "镜头名称：" + Cameras.First()?.Name;
            }
            else
            {
                CamerasDescription = $"共{Cameras.Count}个镜头轮巡";
            }
            // The region's position and size come straight from the model's screenx, screeny,
            // screenwidth and screenheight.
            Rectangle = new Rect(splitScreen.screenx, splitScreen.screeny, splitScreen.screenwidth, splitScreen.screenheight);
        }
        
        /// <summary>
        /// 镜头上墙
        /// </summary>
        /// <param name="channelInfo"></param>
        public void StartMatrixChannel(Channelinfo channelInfo)
        {
            // Runs on a thread-pool task, so the caller returns at once. Property changes and
            // balloon messages below come from that worker thread. Only the three exception types
            // caught below become balloon messages.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if(channelInfo == null || string.IsNullOrEmpty(channelInfo.Id))
                        throw new ArgumentNullException("镜头信息有误，上墙失败");

                    // Sending the channel already shown in single mode again is skipped with a
                    // notice and no server call.
                    if (this.HasSingle && channelInfo.Id == cameraOnScreen?.Id)
                    {
                        XHNotifyIcon.ShowFancyBalloon($"{ channelInfo?.Name} 镜头已在墙上！", "提示");
                        return;
                    }
                    // The server call comes first, so local state changes only after it returns
                    // without throwing.
                    LansaLinGBServerContext.StartMatrixChannel(this.ScreenModel.decoderinChanid,
                        channelInfo.Id, this.PlanInfo.MatrixWall.WallModel.Id, this.PlanInfo.PlanModel.Id);
                    //设置动态镜头画面
                    SetPlayingCamera(channelInfo.Id, true);
                    cameraOnScreen = channelInfo;
                    // Marks the owning plan as modified once a channel has been sent to the wall.
                    this.PlanInfo.HasChanges = true;
                    //只有单屏插件上墙完成，才提示，切换镜头插件用的本方法，由于中间有停止上墙操作，如果切换镜头插件成功时候提示  就会提示两次
                    if (ChannelViewToBoolConverter.Instance.CurrentModuleType == ModulePluginType.SelectFileSingle)
                    {
                        XHNotifyIcon.ShowFancyBalloon($"{ channelInfo?.Name} 单屏上墙完成！", "提示");
                    }
                }
                catch (InvalidOperationException invalidOperation)
                {
                    XHNotifyIcon.ShowFancyBalloon(invalidOperation.Message, "提示");
                }
                catch (ArgumentNullException argumentNullException)
                {
                    XHNotifyIcon.ShowFancyBalloon(argumentNullException.Message, "提示");
                }
                catch (XHNetSDKException ex)
                {
                    XHNotifyIcon.ShowFancyBalloon(ex.Description, "提示");
                }
            });
        }

        /// <summary>
        /// 镜头下墙
        /// </summary>
        public void StopMatrixChannel()
        {
            // Acts only in single mode. Rotating multi-camera content is left untouched.
            if (HasSingle)
            {
                // The server stop call needs the current camera's Id, so it is skipped when
                // nothing is recorded. The local reset below still runs.
                if (cameraOnScreen != null)
                    LansaLinGBServerContext.StopMatrixChannel(this.ScreenModel.decoderinChanid, cameraOnScreen.Id,
                        PlanInfo.MatrixWall.WallModel.Id, this.PlanInfo.PlanModel.Id);
                //设置动态镜头画面
                SetPlayingCamera(null,false);
            }
        }
        /// <summary>
        /// 播放实时视频
        /// </summary>
        /// <param name="channelinfo"></param>
        public void PlayRealTimeVideo(Channelinfo  channelinfo)
        {
            // Does nothing when playback is disabled or no delegate has been assigned.
            if (!this.NeedPlayRealTimeVideo)
            {
                return;
            }
            PlayRealTimeVideoDelegate?.Invoke(this.ScreenModel, channelinfo);
        }
        /// <summary>
        /// 停止播放实时视频
        /// </summary>
        public void StopRealTimeVideo()
        {
            // Not gated by NeedPlayRealTimeVideo, so stopping is attempted even when playing is
            // disabled.
            StopRealTimeVideoDelegate?.Invoke(this.ScreenModel);
        }
        /// <summary>
        /// Three cases. An empty id clears single mode and rebuilds the multi-camera description.
        /// isSingle true switches to single mode and fetches the camera from the server only when
        /// its Id differs from cameraOnScreen. Otherwise the camera is looked up in Cameras first,
        /// with the server as fallback. Any exception is logged at debug level and rethrown to the
        /// caller.
        /// </summary>
        public void SetPlayingCamera(string cameraId, bool isSingle)
        {
            try
            {
                if (string.IsNullOrEmpty(cameraId))
                {
                    HasSingle = false;
                    cameraOnScreen = null;
                    // *为空时，设置多路的描述
                    if (Cameras == null || Cameras.Count == 0)
                    {
                        CamerasDescription = "没有配置镜头";
                    }
                    else if (Cameras.Count == 1)
                    {
                        CamerasDescription = "镜头名称：" + Cameras?.FirstOrDefault()?.Name;
                    }
                    else
                    {
                        CamerasDescription = $"共{Cameras?.Count}个镜头轮巡";
                    }

                }
                else if (isSingle)
                {
                    HasSingle = true;
                    if (cameraOnScreen?.Id != cameraId)
                    {
                        // The server lookup is scoped to the current user's Id and may return
                        // null, which gives the "no camera playing" description.
                        var cameraInfo = ChannelinfoServerContext.GetChannelinfoById(XHBase.CurrentUser.Id, cameraId);
                        cameraOnScreen = cameraInfo;
                    }

                    if (cameraOnScreen == null)
                    {
                        CamerasDescription = "没有播放镜头";
                    }
                    else
                    {
                        CamerasDescription = "单屏上墙：" + cameraOnScreen.Name;  
                    }

                }
                else
                {
                    HasSingle = false;
                  
                    // A camera found in the configured list avoids a server round trip.
                    Channelinfo onescreenCameraInfo = Cameras?.FirstOrDefault(c => c.Id == cameraId);
                    // 左侧组织树中，可能没匹配到播放镜头的情况下，在此处重新查找
                    if (onescreenCameraInfo == null)
                    {
                        var cameraInfo = ChannelinfoServerContext.GetChannelinfoById(XHBase.CurrentUser.Id, cameraId);
                        onescreenCameraInfo = cameraInfo;
                        LogHelper.Logger.Debug("电视墙：预案集合中查找镜头失败，重新在服务查找。镜头名称：" + cameraInfo?.Name); 
                    }
                    cameraOnScreen = onescreenCameraInfo;
                    if (cameraOnScreen == null)
                    {
                        CamerasDescription = "没有播放镜头";
                    }
                    else
                    {
                        CamerasDescription = "正在播放：" + cameraOnScreen.Name;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Logger.Debug(e);
                throw e;
            }
        }
    }
}
