/*
 * Drives the report-failure dialog for one camera. The constructor starts a background task that
 * fetches failure levels and failure types in one service call. It adds each entry to the bound
 * collections on the UI thread. The user's choices arrive in CurrentSelectedFailureTypes,
 * FailureLevel and Description. OkCmd calls ReportEquimentFailure, which checks them, sends the
 * report and sets the private success flag. DialogResult carries the outcome back to the view.
 * Request, FailureType and FailureLevel are the shapes used to parse the service reply.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using LansaLin.Commons;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Views;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Models.Dtos;
using LansaLin.Service;
using ServerContext = LansaLin.Service.ServerContext;
using LansaLin.Service.ServerContext;
using LansaLin.Tools;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class EquimentFailureViewModel : ViewModelBase
    {
        /// <summary>
        /// 当前操作的摄像机
        /// </summary>
        private Channelinfo _channelinfo;

        /// <summary>
        /// 摄像机名称
        /// </summary>
        public string CameraName
        {
            get { return GetProperty(() => CameraName); }
            set { SetProperty(() => CameraName, value); }
        }

        /// <summary>
        /// 故障类型列表
        /// </summary>
        public ObservableCollection<FailureType> FailureTypes
        {
            get { return GetProperty(() => FailureTypes); }

            set
            {
                SetProperty(() => FailureTypes, value);
            }
        }

        /// <summary>
        /// 当前选择的故障类型
        /// </summary>
        public List<object> CurrentSelectedFailureTypes
        {
            get { return GetProperty(() => CurrentSelectedFailureTypes); }
            set { SetProperty(() => CurrentSelectedFailureTypes, value); }
        }

        /// <summary>
        /// 故障类型
        /// </summary>
        public ObservableCollection<FailureLevel> FailureLevels
        {
            get { return GetProperty(() => FailureLevels); }

            set
            {
                SetProperty(() => FailureLevels, value);
            }
        }

        /// <summary>
        /// 当前选择的故障级别
        /// </summary>
        public FailureLevel FailureLevel
        {
            get { return GetProperty(() => FailureLevel); }
            set { SetProperty(() => FailureLevel, value); }
        }

        /// <summary>
        /// 故障描述
        /// </summary>
        public string Description
        {
            get { return GetProperty(() => Description); }
            set { SetProperty(() => Description, value); }
        }

        /// <summary>
        /// 窗体结果集
        /// </summary>
        public bool? DialogResult
        {
            get { return GetProperty(() => DialogResult); }
            set { SetProperty(() => DialogResult, value); }
        }

        private DelegateCommand _okCmd;
        /// <summary>
        /// Written only by ReportEquimentFailure and read right after it by OkCmd; it links one OK
        /// press to its result.
        /// </summary>
        private bool _reportSucceeded;
        /// <summary>
        /// 确定命令
        /// </summary>
        public DelegateCommand OkCmd
        {
            get
            {
                // ReportEquimentFailure reports validation or service errors only by balloon and
                // marks success only after the service call returns, so DialogResult becomes true
                // only then.
                return _okCmd ?? (_okCmd = new DelegateCommand(() =>
                {
                    // Reset on every press, so an earlier success cannot close the dialog after a
                    // later attempt fails.
                    _reportSucceeded = false;
                    ReportEquimentFailure();
                    if (_reportSucceeded)
                    {
                        DialogResult = true;
                    }
                }));
            }
        }

        private DelegateCommand _cancelCmd;
        /// <summary>
        /// 取消命令
        /// </summary>
        public DelegateCommand CancelCmd
        {
            get
            {
                return _cancelCmd ?? (_cancelCmd = new DelegateCommand(() =>
                {
                    // Cancel closes with false and sends nothing.
                    DialogResult = false;
                }));
            }
        }

        /// <summary>
        /// Returns before the lists are filled, because the load runs on a pool thread; the
        /// collections exist right away and fill in as entries arrive.
        /// </summary>
        public EquimentFailureViewModel(Channelinfo channelinfo)
        {
            _channelinfo = channelinfo;
            CameraName = channelinfo?.Name;
            FailureTypes = new ObservableCollection<FailureType>();
            FailureLevels = new ObservableCollection<FailureLevel>();

            // 加载故障级别和故障类型
            Task.Factory.StartNew(() =>
            {
                // One request asks for both dictionary kinds; each returned entry is told apart
                // afterwards by its Kind.
                string failureTypeCodeList = ChannelServerContext.GetArrayFailureType("{ \"KIND\":\"device_fail_level,device_fail_type\"}");
                Request request = JsonHelper.DeserializeJsonToObject<Request>(failureTypeCodeList, false);
                List<FailureType> failureTypeCodes = new List<FailureType>();
                // Only the reply code "000" is accepted; any other reply, or one that cannot be
                // parsed, leaves the list empty and nothing is added.
                if (request != null && request.retCode == "000")
                {
                    // The payload stays an untyped object after the first parse, so its text form
                    // is parsed a second time as a list of FailureType.
                    failureTypeCodes = JsonHelper.DeserializeJsonToObject<List<FailureType>>(request.infodictionaryList.ToString(), true);
                }
                // Guards against the second parse yielding null.
                if (failureTypeCodes != null)
                {
                    foreach (var item in failureTypeCodes)
                    {
                        switch (item.Kind)
                        {
                            case "device_fail_level":
                                int intCode = default(int);
                                // Level codes arrive as strings; one that is not an integer is
                                // skipped. For example "2" becomes level 2, while "high" is
                                // dropped.
                                if (!int.TryParse(item.Code, out intCode))
                                {
                                    continue;
                                }

                                // The collections are bound to the view, so each add is sent to
                                // the UI thread; Invoke waits until the add has finished before
                                // the loop moves on.
                                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(() =>
                                {
                                    FailureLevels.Add(new FailureLevel() { Code = intCode, Description = item.Description });
                                }));
                                break;
                            case "device_fail_type":
                                // Type entries are added as they are, keeping their string Code
                                // for the report.
                                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(() =>
                                {
                                    FailureTypes.Add(item);
                                }));
                                break;
                            default:
                                break;
                        }
                    }
                }
            });

            // Starts empty, so pressing OK before anything is selected fails the check in
            // ReportEquimentFailure.
            CurrentSelectedFailureTypes = new List<object>();
        }

        /// <summary>
        /// Builds the report from the current selections, sends it and shows the outcome in a
        /// balloon. Errors are caught, logged and shown, never thrown, so OkCmd learns the result
        /// only through _reportSucceeded.
        /// </summary>
        private void ReportEquimentFailure()
        {
            try
            {
                List<string> failureTypeCodes = new List<string>();
                // A selected item that is not a FailureType adds null, which string.Join writes as
                // an empty segment.
                CurrentSelectedFailureTypes?.ForEach(type =>
                {
                    failureTypeCodes.Add((type as FailureType)?.Code);
                });
                // Joins the codes with commas; for example, selected types with codes "1" and "3"
                // give "1,3".
                string typeCodes = string.Join(",", failureTypeCodes);
                // With no level selected the report sends 0.
                int levelCode = FailureLevel?.Code ?? 0;
                // Only a null description or an empty code string stops the report; an empty but
                // non-null description passes.
                if (Description == null || typeCodes == "")
                {
                    XHNotifyIcon.ShowFancyBalloon(new FancyBalloon(new TextBlock()
                    {
                        Text = "请完善填写报障信息！",
                        Margin = new Thickness(10),
                    }), "提示", 3000);
                    return;
                }

                // The report carries the current user's id and nickname, the camera's id, name,
                // code and address, and the local time.
                ServerContext.EquimentFailureServiceContext.ReportEquimentFailure(XHBase.CurrentUser.Id,
                    _channelinfo?.Id, _channelinfo?.Name, _channelinfo?.Channelcode, _channelinfo?.Address, 0, "",
                    typeCodes, levelCode, Description, DateTime.Now, 1, XHBase.CurrentUser.Nickname, 0);
                // Reached only if the service call returned without throwing.
                _reportSucceeded = true;
                XHNotifyIcon.ShowFancyBalloon(new FancyBalloon(new TextBlock()
                {
                    Text = "报障成功!",
                    Margin = new Thickness(10),
                }), "提示", 3000);
            }
            catch (Exception e)
            {
                // On failure the exception text is shown to the user and the flag stays false, so
                // the dialog remains open.
                LansaLin.Commons.LogHelper.Logger.Error(e);
                XHNotifyIcon.ShowFancyBalloon(new FancyBalloon(new TextBlock()
                {
                    Text = e.Message,
                    Margin = new Thickness(10)
                }), "提示", 3000);
            }
        }
    }

    /// <summary>
    /// Envelope of the dictionary reply: a code checked against "000" and an untyped list parsed in
    /// a second step.
    /// </summary>
    public class Request
    {
        public string retCode { get; set; }
        public object infodictionaryList { get; set; }
        public string msg { get; set; }
    }

    public class FailureType
    {
        public string Code { get; set; }

        /// <summary>
        /// The display text is read from the JSON field dicname.
        /// </summary>
        [JsonProperty("dicname")]
        public string Description { get; set; }

        public string Kind { get; set; }
    }

    /// <summary>
    /// Level built on the client from a FailureType entry whose string code has been parsed to an
    /// int.
    /// </summary>
    public class FailureLevel
    {
        public int Code { get; set; }

        public string Description { get; set; }
    }
}
