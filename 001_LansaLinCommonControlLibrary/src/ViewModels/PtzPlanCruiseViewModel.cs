/*
 * Lets the user edit a cruise schedule drawn as bars on a 24-hour track, where HourSpan pixels
 * stand for one hour counted from TimeLineStart. When the view model is built, InitTimeLine turns
 * each TimePlanInfo's StartTime and EndTime into MarginLeft and Width. CommitCmd converts those
 * pixel values back into times and sends the whole CruisePlanInfoModel through SetCruisePlan.
 * PlanType chooses which slices are used: 0 means every day in WeekPlan, and any other value means
 * only DayPlan[0]. PtzDayPlanViewModel groups one day's slices with selection and popup flags that
 * notify bindings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm;
using LansaLin.Commons;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Model;
using LansaLin.Entities.Entities;
using LansaLin.GB.Commons;
using LansaLin.GB.ServerContext;
using LansaLin.IModule;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// 每天的轮巡计划，里面有按时间段修改的功能
    /// </summary>
    public class PtzDayPlanViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Only IsShowPopup and IsSelected notify; Index, DayOfWeek and PlanInfosForDisplay are
        /// plain auto-properties.
        /// </summary>
        private bool _IsShowPopup;
        private bool _IsSelected;

        public int Index { get; set; } = 0;
        public string DayOfWeek { get; set; }
        /// <summary>
        /// Starts empty rather than null, so a day's slices can be iterated without a null check.
        /// </summary>
        public ObservableCollection<TimePlanInfo> PlanInfosForDisplay { get; set; } = new ObservableCollection<TimePlanInfo>();

        public bool IsShowPopup
        {
            get
            {
                return _IsShowPopup;
            }
            set
            {
                _IsShowPopup = value;
                OnPropertyChanged("IsShowPopup");
            }
        }

        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// 代表每一个时间片段在滑道上显示的UI内容,也是绑定的实体
    /// </summary>
    public class TimePlanInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Only CruiseName, Width and MarginLeft raise PropertyChanged; StartTime and EndTime are
        /// rewritten by CommitCmd without notifying bindings.
        /// </summary>
        private string _cruiseName;
        private double _width;
        private double _marginLeft;

        public string DayOfWeek { get; set; }

        /// <summary>
        /// Time of day since midnight; GetPositionByTime and GetTimeByPosition convert it to and
        /// from MarginLeft.
        /// </summary>
        public TimeSpan StartTime { get; set; }

        /// <summary>
        /// When derived from a position it is capped at 23:59:59, so a bar reaching the end of the
        /// track never stores a full day.
        /// </summary>
        public TimeSpan EndTime { get; set; }

        /// <summary>
        /// Matched against PtzCruise.CruiseIndex to fill CruiseName.
        /// </summary>
        public int CruiseIndex { get; set; }

        public string CruiseName
        {
            get
            {
                return _cruiseName;
            }
            set
            {
                _cruiseName = value;
                OnPropertyChanged("CruiseName");
            }
        }

        /// <summary>
        /// Bar length in pixels, kept 2 below the distance between start and end positions;
        /// CommitCmd adds the 2 back.
        /// </summary>
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                OnPropertyChanged("Width");
            }
        }

        /// <summary>
        /// Pixel position of the bar's start, on the same scale as TimeLineStart.
        /// </summary>
        public double MarginLeft
        {
            get
            {
                return _marginLeft;
            }
            set
            {
                _marginLeft = value;
                OnPropertyChanged("MarginLeft");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// CruisePlan holds the schedule being edited, and PtzCruises holds the cruise list whose names
    /// label the bars.
    /// </summary>
    public class PtzPlanCruiseViewModel : ViewModelBase
    {
        #region private

        private DelegateCommand _commitCmd;
        private DelegateCommand<object> _cancelCmd;
        private DelegateCommand<string> _planTypeSelectCmd;
        private DelegateCommand _clearCmd;
        private DelegateCommand _loadedCmd;
        #endregion

        /// <summary>
        /// Both events are raised only by CommitCmd after a zero result; CancelCmd closes the
        /// window itself and raises neither.
        /// </summary>
        public delegate void CloseEventHandle();
        public event CloseEventHandle CloseEvent;
        public delegate void CommitSuccessEventHandle(PtzPlanCruiseViewModel vm);
        public event CommitSuccessEventHandle CommitSuccessEvent;

        /// <summary>
        /// Leaves CruisePlan, PtzCruises and TimeLine unset and does not run InitTimeLine.
        /// </summary>
        public PtzPlanCruiseViewModel()
        {
        }

        public PtzPlanCruiseViewModel(string cameraId, ObservableCollection<PtzCruise> ptzCruises, CruisePlanInfoModel cruisePlan)
        {
            CameraId = cameraId;
            PtzCruises = ptzCruises;
            CruisePlan = cruisePlan;

            // InitTimeLine reads CruisePlan and PtzCruises, so both are assigned first, and
            // cruisePlan must not be null. PtzCruises is read only when PlanDayNum is nonzero and
            // at least one slice exists.
            InitTimeLine();/// 初始化滑道
        }

        public string CameraId { get; set; }

        /// <summary>    
        /// 获取或设置巡航与绑定Checkbox
        /// </summary>
        public CruisePlanInfoModel CruisePlan
        {
            get { return GetProperty(() => CruisePlan); }
            set { SetProperty(() => CruisePlan, value); }
        }

        /// <summary>
        /// Ruler labels for hours 0 to 24, built once by InitTimeLine; each pair is the label text
        /// and its visibility. Reassigning it does not notify bindings.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, Visibility>> TimeLine { get; set; }

        public ObservableCollection<PtzCruise> PtzCruises
        {
            get { return GetProperty(() => PtzCruises); }
            set { SetProperty(() => PtzCruises, value); }
        }

        /// <summary>
        /// Pixels per hour on the track; with 28, one day spans 672 pixels.
        /// </summary>
        public double HourSpan { get; set; } = 28d;
        public double TimeLineStart { get; set; }
        public double TimeLineLength { get; set; }

        #region Command
        /// <summary>
        /// 提交数据
        /// </summary>
        public DelegateCommand CommitCmd => _commitCmd ??
                                            (_commitCmd = new DelegateCommand(() =>
                                            {
                                                // Each slice's times are recomputed from its pixels:
                                                // StartTime from MarginLeft, and EndTime from
                                                // MarginLeft + Width + 2, which undoes the 2
                                                // subtracted in InitTimeLine. PlanType 0 converts
                                                // every WeekPlan day, and any other value converts
                                                // only DayPlan[0].
                                                if (CruisePlan.PlanType == 0)
                                                {
                                                    //遍历每天的计划,先计算时间
                                                    for (int n = 0; n < CruisePlan.WeekPlan.Count; n++)
                                                    {
                                                        //// 重新计算时间,为了存每天的起始时间片段和结束时间片段到实体里
                                                        foreach (var planInfo in CruisePlan.WeekPlan[n].PlanInfosForDisplay)
                                                        {
                                                            planInfo.StartTime = GetTimeByPosition(planInfo.MarginLeft);
                                                            // Example: MarginLeft 263 and Width 110 end at 375,
                                                            // which gives StartTime 08:00 and EndTime 12:00.
                                                            planInfo.EndTime = GetTimeByPosition(planInfo.MarginLeft + planInfo.Width + 2);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    //每天计划
                                                    //// 重新计算时间,为了存每天的起始时间片段和结束时间片段到实体里
                                                    foreach (var planInfo in CruisePlan.DayPlan[0].PlanInfosForDisplay)
                                                    {
                                                        planInfo.StartTime = GetTimeByPosition(planInfo.MarginLeft);
                                                        planInfo.EndTime = GetTimeByPosition(planInfo.MarginLeft + planInfo.Width + 2);
                                                    }
                                                }

                                                // 0 means success; otherwise this is the code from
                                                // XH_SetCruiseTrackPlan, or -1 after an exception.
                                                int code = SetCruisePlan();

                                                if (code == 0)
                                                {
                                                    //关闭
                                                    CommitSuccessEvent?.Invoke(this);
                                                    CloseEvent?.Invoke();
                                                }
                                                else
                                                {
                                                    // A failure code is wrapped in an OutParamsPTZCruise
                                                    // and sent with the CruiseViewModel token, the
                                                    // channel PtzCreateCruiseViewModel also uses; the
                                                    // dialog stays open.
                                                    OutParamsPTZCruise param = new OutParamsPTZCruise();
                                                    param.nResult = code;
                                                    Messenger.Default.Send(param, MessengerTokenEnum.CruiseViewModel);
                                                }
                                            }));
        #endregion

        #region Command

        public DelegateCommand<object> CancelCmd => _cancelCmd ??
                                                    (_cancelCmd = new DelegateCommand<object>(param =>
                                                    {
                                                        // Closes the window passed as the command parameter;
                                                        // any other parameter, including null, is ignored.
                                                        var window = param as Window;
                                                        window?.Close();
                                                    }));

        public DelegateCommand<string> PlanTypeSelectCmd => _planTypeSelectCmd ??
                           (_planTypeSelectCmd = new DelegateCommand<string>(param =>
            {
                // "Day" sets PlanType 1 and "Week" sets 0, matching the checks in CommitCmd and
                // InitTimeLine; any other string changes nothing.
                if (param == "Day")
                    CruisePlan.PlanType = 1;
                else if (param == "Week")
                {
                    CruisePlan.PlanType = 0;
                }
            }));


        #endregion

        #region Command
        /// <summary>
        /// 清除当前计划命令
        /// </summary>
        public DelegateCommand ClearCmd => _clearCmd ??
                                            (_clearCmd = new DelegateCommand(() =>
                                            {
                                                //1.清除滑道上所有时间片段
                                                //2.清除实体里的计划列表
                                                CruisePlan?.ClearCurrentPlan();
                                            }));
        #endregion

        #region Command

        public DelegateCommand LoadedCmd => _loadedCmd ??
                                            (_loadedCmd = new DelegateCommand(() =>
                                            {

                                            }));
        #endregion


        #region 方法
        /// <summary>
        /// 初始化滑道
        /// </summary>
        private void InitTimeLine()
        {
            //计算显示起始位置
            this.TimeLineStart = 25 + HourSpan / 2;
            // With the default HourSpan of 28, TimeLineStart is 25 + 14 = 39 and the length is 24
            // * 28 = 672; both conversions measure from TimeLineStart.
            TimeLineLength = HourSpan * 24;

            //显示小时（0-24）
            this.TimeLine = new ObservableCollection<KeyValuePair<string, Visibility>>();
            // Adds 25 labels for hours 0 through 24 with two decimals, e.g. "6.00". Odd hours are
            // added as Hidden rather than left out, so each hour keeps its own slot.
            for (int item = 0; item <= 24; item++)
            {
                if (item % 2 == 0)
                {
                    this.TimeLine.Add(new KeyValuePair<string, Visibility>(Convert.ToDouble(item).ToString("0.00"), Visibility.Visible));
                }
                else
                {
                    this.TimeLine.Add(new KeyValuePair<string, Visibility>(Convert.ToDouble(item).ToString("0.00"), Visibility.Hidden));
                }
            }

            //只有起始日期计算出来才开始计算绘制位置
            if (CruisePlan.PlanDayNum != 0)
            {
                //根据一周的计划，循环画上时间片段的轮巡计划
                if (CruisePlan.PlanType == 0)
                {
                    // Reached only when PlanDayNum is nonzero; otherwise every slice keeps its
                    // current MarginLeft and Width.
                    for (int i = 0; i < CruisePlan.WeekPlan.Count; i++)
                    {
                        foreach (var item in CruisePlan.WeekPlan[i].PlanInfosForDisplay)
                        {
                            // Example: 08:00 to 12:00 gives MarginLeft 8 * 28 + 39 = 263 and Width
                            // 375 - 263 - 2 = 110.
                            item.MarginLeft = this.GetPositionByTime(item.StartTime);
                            item.Width = this.GetPositionByTime(item.EndTime) - item.MarginLeft - 2;//2是为了快接近一天的计划在界面上长度长出去了，如23:59:59
                            item.CruiseName = GetCruiseNameByIndex(item.CruiseIndex);
                        }
                    }
                }
                else
                {
                    // Daily plan: only the first DayPlan entry is laid out, using the same
                    // conversion as the weekly branch.
                    foreach (var item in CruisePlan.DayPlan[0].PlanInfosForDisplay)
                    {
                        item.MarginLeft = this.GetPositionByTime(item.StartTime);
                        item.Width = this.GetPositionByTime(item.EndTime) - item.MarginLeft - 2;
                        item.CruiseName = GetCruiseNameByIndex(item.CruiseIndex);
                    }
                }
            }
        }


        /// <summary>
        /// 根据位置(24小时起点位置是25)计算时间,传递的参数是当前时间段控件相对于25的左边距值
        /// </summary>
        /// <param name="positionX"></param>
        /// <returns></returns>
        public TimeSpan GetTimeByPosition(double positionX)
        {
            // Inverse of GetPositionByTime: (positionX - TimeLineStart) * 60 / HourSpan minutes. A
            // position at or left of TimeLineStart gives 00:00, and a result of a full day or more
            // is capped. For example, 711 gives 672 * 60 / 28 = 1440 minutes and so 23:59:59.
            TimeSpan ts = new TimeSpan();
            var x = positionX - this.TimeLineStart;
            if (x > 0)
            {
                ts = TimeSpan.FromMinutes(60 /HourSpan*x);
                //超过一天时按23:59:59存到实体里
                if (ts.Days >= 1)
                {
                    ts = new TimeSpan(23, 59, 59);
                }
            }
            return ts;
        }

        /// <summary>
        /// 根据时间计算位置
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public double GetPositionByTime(TimeSpan time)
        {
            // Linear map with no clamping, e.g. 06:30 gives 6.5 * 28 + 39 = 221.
            return time.TotalHours * HourSpan + this.TimeLineStart;
        }


        /// <summary>
        /// 获取轮巡计划
        /// </summary>
        private int GetCruisePlan()
        {
            try
            {
                // Loads into a fresh CruisePlanInfoModel for CameraId. A nonzero code is logged,
                // shown in a balloon and leaves CruisePlan null. Success replaces CruisePlan, and
                // an exception returns 1 and leaves CruisePlan as it was.
                var plainInfoModel = new CruisePlanInfoModel(CameraId);
                int nRet = LansaLinGBServerContext.XH_GetCruiseTrackPlan(ref plainInfoModel);
                if (nRet != 0)
                {
                    LogHelper.Logger.Info($"获取轮巡计划({CruisePlan.CameraId})失败:{nRet}");

                    XHNotifyIcon.ShowFancyBalloon("获取轮巡计划失败", "错误");
                    CruisePlan = null;
                }
                else
                {
                    CruisePlan = plainInfoModel;
                }
                return nRet;
            }
            catch (Exception e)
            {
                LogHelper.Logger.Info($"获取轮巡计划({CruisePlan.CameraId})失败:{e.Message}");
                XHNotifyIcon.ShowFancyBalloon("获取轮巡计划失败", "错误");
                return 1;
            }
        }

        /// <summary>
        /// 设置轮巡计划
        /// </summary>
        private int SetCruisePlan()
        {
            try
            {
                // Sends CruisePlan as a whole and returns the code unchanged; nonzero codes are
                // only logged here. An exception is logged as fatal, shown in a balloon and turned
                // into -1.
                int nRet = LansaLinGBServerContext.XH_SetCruiseTrackPlan(CruisePlan);
                if (nRet != 0)
                {
                    LogHelper.Logger.Info($"设置轮巡计划({CruisePlan.CameraId})失败:{nRet}");
                }
                return nRet;
            }
            catch (Exception e)
            {

                LogHelper.Logger.Fatal("设置轮巡计划(" + CruisePlan.CameraId + ")失败:" + e.Message);
                XHNotifyIcon.ShowFancyBalloon("设置轮巡计划失败", "错误");
                return -1;
            }
        }

        private string GetCruiseNameByIndex(int index)
        {
            // Returns the first cruise whose CruiseIndex matches; when none does, the bar shows
            // the literal text "Null".
            var item = PtzCruises.FirstOrDefault(x => x.CruiseIndex == index);
            if (item == null)
                return "Null";

            return item.CruiseName;
        }
        #endregion
    }
}
