/*
 * Drives a dialog that builds a video check plan from a camera tree, a file of camera entries, or
 * an existing plan, and then either publishes the new plan or asks to delete the current one. Each
 * constructor fills the bound properties, and LoadedCommand then loads the tree under
 * _checkedBureau on a background task. SelectSingleCommand keeps CameraCount and the tree's
 * tri-state check marks in step as nodes are toggled. ConfirmCommand validates the input, turns
 * the properties and the checked tree into a VideoCheckPlan, and sends it through Messenger. It
 * also writes the FTP settings back to the shared BaseSettingViewModel.Instance, so the next
 * dialog starts with them.
 */
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Controls;
using LansaLin.CommonControlLibrary.Converts;
using LansaLin.Commons;
using LansaLin.Entities.Entities;
using LansaLin.Entities.Enum;
using LansaLin.IModule;
using LansaLin.Service;
using LansaLin.Tools;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class WinCameraCheckPlanViewModel : ViewModelBase
    {
        /// <summary>
        /// Root node of the tree being planned, whose Id is also stored in BureauID.
        /// RefreshParentChecked stops climbing at that Id.
        /// </summary>
        private CameraInfoViewModel _checkedBureau;
        /// <summary>
        /// Chosen once in a constructor and never changed afterwards. It decides whether
        /// LoadedCommand loads a tree and whether ConfirmCommand attaches a checked-node list.
        /// </summary>
        private SourceMode _sourceMode;

        #region [构造函数]
        /// <summary>
        /// 创建任务
        /// </summary>
        public WinCameraCheckPlanViewModel()
        {
           
        }

        /// <summary>
        /// 编辑任务
        /// </summary>
        /// <param name="model"></param>
        public WinCameraCheckPlanViewModel(CameraInfoViewModel model)
        {
            // The device view maps to SourceMode.在线. Every other view type, including local files,
            // maps to SourceMode.本地.
            if (model.ViewType == ChannelViewType.设备视图)
            {
                _sourceMode = SourceMode.在线;
            }
            else
            {
                _sourceMode = SourceMode.本地;
            }
            IsEditMode = true;
            BureauName = model.Name;
            BureauID = model.Id;
            _checkedBureau = model;
            VideoCellCountItems = new List<int> { 4, 6, 9 };
            // Falls back to 4 when the cached value is missing or not an integer. A parsed value
            // is not checked against VideoCellCountItems.
            VideoCellCount = int.TryParse(Commons.CacheData.VideoCheckClientNum, out int num) ? num : 4;
            // Clearing the root first and pushing that state down leaves every node unchecked.
            // That matches CameraCount, which starts at 0 and only grows through
            // SelectSingleCommand.
            model.Checked = false;
            RefreshChildrenChecked(model);
            FtpIP = BaseSettingViewModel.Instance.VcFtpIP;
            FtpPort = BaseSettingViewModel.Instance.VcFtpPort;
            FtpUser = BaseSettingViewModel.Instance.VcFtpUser;
            FtpPwd = BaseSettingViewModel.Instance.VcFtpPwd;

            // CheckMode keeps its default of 0 here, so a scale of 100 agrees with the value the
            // CheckMode setter would pick for mode 0.
            CheckScale = 100;
            MinCount = 1;
        }

        /// <summary>
        /// 标签要素界面抽取
        /// </summary>
        /// <param name="path"></param>
        public WinCameraCheckPlanViewModel(string path)
        {
            _sourceMode = SourceMode.选取采集件;
            IsEditMode = true;
            FilePath = path;
            // Format "N" gives 32 hex digits with no hyphens, so each file-based plan gets a fresh
            // id.
            BureauID = Guid.NewGuid().ToString("N");
            BureauName = System.IO.Path.GetFileNameWithoutExtension(path);
            // Every line counts as one camera, blank lines included. A file of 12 lines gives
            // CameraCount 12 and no tree is loaded.
            CameraCount = System.IO.File.ReadAllLines(path).Length;
            VideoCellCountItems = new List<int> { 4, 6, 9 };
            VideoCellCount = int.TryParse(Commons.CacheData.VideoCheckClientNum, out int num) ? num : 4;
            FtpIP = BaseSettingViewModel.Instance.VcFtpIP;
            FtpPort = BaseSettingViewModel.Instance.VcFtpPort;
            FtpUser = BaseSettingViewModel.Instance.VcFtpUser;
            FtpPwd = BaseSettingViewModel.Instance.VcFtpPwd;

            CheckScale = 100;
            MinCount = 1;
        }

        /// <summary>
        /// Restores a saved plan. IsEditMode stays false, so ConfirmCommand offers deletion instead
        /// of saving, and SelectSingleCommand ignores clicks.
        /// </summary>
        public WinCameraCheckPlanViewModel(VideoCheckPlan plan)
        {
            BureauName = plan.PlanName;
            BureauID = plan.PlanID;
            _sourceMode = plan.SourceMode;
            // Becomes null when CheckCatalog is not a CameraInfoViewModel.
            _checkedBureau = plan.CheckCatalog as CameraInfoViewModel;
            CameraCount = plan.TotalCount;
            VideoCellCountItems = new List<int> { 4, 6, 9 };
            VideoCellCount = plan.VideoCellCount;
            ImageSavePath = plan.OutputPath;
            IsSaveImage = plan.IsSaveImage;
            // CheckMode's setter overwrites CheckScale with 100 or 10, so the saved scale has to
            // be assigned after it, as on the next line.
            CheckMode = (int)plan.CheckeMode;
            CheckScale = plan.CheckScale;
            MinCount = plan.MinCount;
            IsAutoUpload = plan.AutoUpload;
            // IsAnonymous's setter resets FtpUser and FtpPwd, so it runs before the saved
            // credentials are copied back in below.
            IsAnonymous = plan.FtpUser == "Anonymous" ? true : false;
            FtpIP = plan.FtpIP;
            FtpPort = plan.FtpPort;
            FtpUser = plan.FtpUser;
            FtpPwd = plan.FtpPwd;
            AutoExecute = plan.AutoExecute;
            ExecuteTime = plan.ExecuteTime;
            ExecuteOneTime = plan.ExecuteOneTime;
            NoticeValue = plan.NoticeValue.ToString();
            NoticePhoneNum = plan.NoticePhoneNum;
        }
        #endregion

        #region [属性]

        /// <summary>
        /// Left null until CancellCommand sets it to false, or a confirmed save or delete sets it
        /// to true.
        /// </summary>
        public Nullable<bool> DialogResult
        {
            get { return GetProperty(() => DialogResult); }
            set
            {
                SetProperty(() => DialogResult, value, () =>
                {
                    if (value.HasValue)
                    {
                        var result = value.Value;
                    }
                });
            }
        }

        public bool IsEditMode
        {
            get { return GetProperty(() => IsEditMode); }
            set { SetProperty(() => IsEditMode, value); }
        }

        /// <summary>
        /// 加载镜头
        /// </summary>
        public bool IsLoading
        {
            get { return GetProperty(() => IsLoading); }
            set { SetProperty(() => IsLoading, value); }
        }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string BureauName
        {
            get { return GetProperty(() => BureauName); }
            set { SetProperty(() => BureauName, value); }
        }
        /// <summary>
        /// 部门id
        /// </summary>
        public string BureauID
        {
            get { return GetProperty(() => BureauID); }
            set { SetProperty(() => BureauID, value); }
        }
        public int VideoCellCount
        {
            get { return GetProperty(() => VideoCellCount); }
            set { SetProperty(() => VideoCellCount, value); }
        }

        public bool IsSaveImage
        {
            get { return GetProperty(() => IsSaveImage); }
            set { SetProperty(() => IsSaveImage, value); }
        }

        public string ImageSavePath
        {
            get { return GetProperty(() => ImageSavePath); }
            set { SetProperty(() => ImageSavePath, value); }
        }

        public string FilePath
        {
            get { return GetProperty(() => FilePath); }
            set { SetProperty(() => FilePath, value); }
        }

        /// <summary>
        /// The mode value is cast to CheckeMode when the plan is built.
        /// </summary>
        public int CheckMode
        {
            get { return GetProperty(() => CheckMode); }
            set
            {
                // Switching mode resets the scale before the mode is stored: mode 0 gives 100, any
                // other mode gives 10. A scale the user entered earlier is lost on every mode
                // change.
                if (value == 0)
                {
                    CheckScale = 100;
                }
                else
                {
                    CheckScale = 10;
                }

                SetProperty(() => CheckMode, value);
            }
        }

        public int CheckScale
        {
            get { return GetProperty(() => CheckScale); }
            set
            {
                // Only the upper bound is enforced. For example, 150 is stored as 100, while 0 or
                // negative values are kept as given.
                if (value > 100)
                {
                    value = 100;
                }

                SetProperty(() => CheckScale, value);
            }
        }

        public int MinCount
        {
            get { return GetProperty(() => MinCount); }
            set { SetProperty(() => MinCount, value); }
        }

        public bool IsAutoUpload
        {
            get { return GetProperty(() => IsAutoUpload); }
            set { SetProperty(() => IsAutoUpload, value); }
        }

        public bool IsAnonymous
        {
            get { return GetProperty(() => IsAnonymous); }
            set
            {
                // Both branches clear the password, and turning anonymous off also blanks the user
                // name. CheckedFtp then rejects the empty user until one is typed.
                if (value)
                {
                    FtpUser = "Anonymous";
                    FtpPwd = "";
                }
                else
                {
                    FtpUser = "";
                    FtpPwd = "";
                }
                SetProperty(() => IsAnonymous, value);
            }
        }

        public string FtpIP
        {
            get { return GetProperty(() => FtpIP); }
            set { SetProperty(() => FtpIP, value); }
        }

        public string FtpPort
        {
            get { return GetProperty(() => FtpPort); }
            set { SetProperty(() => FtpPort, value); }
        }

        public string FtpUser
        {
            get { return GetProperty(() => FtpUser); }
            set { SetProperty(() => FtpUser, value); }
        }

        public string FtpPwd
        {
            get { return GetProperty(() => FtpPwd); }
            set { SetProperty(() => FtpPwd, value); }
        }

        public bool AutoExecute
        {
            get { return GetProperty(() => AutoExecute); }
            set { SetProperty(() => AutoExecute, value); }
        }

        public DateTime ExecuteTime
        {
            get { return GetProperty(() => ExecuteTime); }
            set { SetProperty(() => ExecuteTime, value); }
        }

        public bool ExecuteOneTime
        {
            get { return GetProperty(() => ExecuteOneTime); }
            set { SetProperty(() => ExecuteOneTime, value); }
        }

        public string NoticeValue
        {
            get { return GetProperty(() => NoticeValue); }
            set
            {
                // Parses the text each time it is set and stores anything above 100 as "100". For
                // example, "250" becomes "100" and "40" stays "40".
                if (int.Parse(value) > 100)
                {
                    value = "100";
                }
                SetProperty(() => NoticeValue, value);
            }
        }

        public string NoticePhoneNum
        {
            get { return GetProperty(() => NoticePhoneNum); }
            set { SetProperty(() => NoticePhoneNum, value); }
        }

        public int CameraCount
        {
            get { return GetProperty(() => CameraCount); }
            set { SetProperty(() => CameraCount, value); }
        }

        public ObservableCollection<CameraInfoViewModel> TreeItemsource
        {
            get { return GetProperty(() => TreeItemsource); }
            set { SetProperty(() => TreeItemsource, value); }
        }

        public List<int> VideoCellCountItems
        {
            get { return GetProperty(() => VideoCellCountItems); }
            set { SetProperty(() => VideoCellCountItems, value); }
        }

        #endregion

        #region [命令]

        private DelegateCommand _loadedCommand;
        public DelegateCommand LoadedCommand
        {
            get
            {
                return _loadedCommand ?? (_loadedCommand = new DelegateCommand(() =>
                {
                    // A file-based plan has no tree to load, because its camera count already
                    // comes from the file's lines.
                    if (_sourceMode == SourceMode.选取采集件)
                    {
                        return;
                    }

                    IsLoading = true;
                    // Loading runs off the UI thread. IsLoading brackets the work so the view can
                    // show progress while it runs.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        switch (_checkedBureau.ViewType)
                        {
                            // A local-file catalogue is reloaded from its source every time the
                            // dialog loads.
                            case ChannelViewType.本地文件:
                                _checkedBureau.LoadCameraFromSource(false);
                                break;
                            default:
                                // Other catalogues load their cameras only once. The status moves
                                // from 未加载 through 加载中 to 加载完毕, so a later dialog on the same node
                                // skips the load.
                                if (_checkedBureau.LoadCameraStatus == LoadCameraState.未加载)
                                {
                                    _checkedBureau.LoadCameraStatus = LoadCameraState.加载中;
                                    _checkedBureau.LoadEquipmentCameras();
                                    _checkedBureau.LoadCameraStatus = LoadCameraState.加载完毕;
                                }

                                break;
                        }



                        IsLoading = false;
                        _checkedBureau.IsExpanded = true;
                        // The tree is bound only after loading finishes and always shows the
                        // single root node, already expanded.
                        TreeItemsource = new ObservableCollection<CameraInfoViewModel>()
                        {
                             _checkedBureau
                        };
                    });

                }));
            }
        }

        private DelegateCommand _cancellCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public DelegateCommand CancellCommand
        {
            get
            {
                return _cancellCommand ?? (_cancellCommand = new DelegateCommand(() =>
                {
                    DialogResult = false;
                }));
            }
        }
        private DelegateCommand<Window> _confirmCommand;
        /// <summary>
        /// 确认选择
        /// </summary>
        public DelegateCommand<Window> ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new DelegateCommand<Window>(win =>
                {
                    if (IsEditMode)
                    {
                        // Each check shows a balloon and returns without closing the dialog, so
                        // the first failing rule is the only one reported.
                        if (string.IsNullOrEmpty(ImageSavePath))
                        {
                            XHNotifyIcon.ShowFancyBalloon("请设置输出目录！", "提示");
                            return;
                        }
                        if (CameraCount == 0)
                        {
                            XHNotifyIcon.ShowFancyBalloon("检测镜头数不可为空！", "提示");
                            return;
                        }

                        if (!CheckedPhoneNum(NoticePhoneNum))
                        {
                            XHNotifyIcon.ShowFancyBalloon("告警号码格式有误！", "提示");
                            return;
                        }

                        // The FTP connection is tested only when automatic upload is on.
                        // CheckedFtp shows its own error balloon.
                        if (IsAutoUpload && !CheckedFtp())
                        {
                            return;
                        }

                        // An empty threshold becomes "0", so the int.Parse below receives a
                        // number.
                        if (string.IsNullOrEmpty(NoticeValue))
                        {
                            NoticeValue = "0";
                        }

                        VideoCheckPlan plan = new VideoCheckPlan()
                        {
                            SourceMode = _sourceMode,
                            VideoCellCount = this.VideoCellCount,
                            IsSaveImage = this.IsSaveImage,
                            OutputPath = this.ImageSavePath,
                            CheckeMode = (CheckeMode)this.CheckMode,
                            FilePath = this.FilePath,
                            TotalCount = this.CameraCount,
                            CheckCatalog = (object)_checkedBureau,
                            PlanID = this.BureauID,
                            PlanName = this.BureauName,
                            CheckScale = this.CheckScale,
                            MinCount = this.MinCount,
                            AutoUpload = this.IsAutoUpload,
                            FtpIP = this.FtpIP,
                            FtpPort = this.FtpPort,
                            FtpUser = this.FtpUser,
                            FtpPwd = this.FtpPwd,
                            AutoExecute = this.AutoExecute,
                            ExecuteTime = this.ExecuteTime,
                            ExecuteOneTime = this.ExecuteOneTime,
                            NoticeValue = int.Parse(this.NoticeValue),
                            NoticePhoneNum = this.NoticePhoneNum
                        };
                        // The checked-node list holds every group node under the root in the order
                        // they were visited, and the root's own entry is appended last without a
                        // parent id.
                        if (plan.SourceMode != SourceMode.选取采集件)
                        {
                            plan.Dictionary = GetCheckedDictionary(_checkedBureau);
                            plan.Dictionary.Add(new CheckedNode { NodeID = _checkedBureau.Id, CheckedStatus = _checkedBureau.Checked });
                        }

                        // Stored on the shared settings so the next dialog built from a tree or a
                        // file starts with these FTP values.
                        BaseSettingViewModel.Instance.VcFtpIP = FtpIP;
                        BaseSettingViewModel.Instance.VcFtpPort = FtpPort;
                        BaseSettingViewModel.Instance.VcFtpUser = FtpUser;
                        BaseSettingViewModel.Instance.VcFtpPwd = FtpPwd;

                        // The panel switch is sent before the plan, so the monitoring panel is
                        // shown when the plan message arrives.
                        Messenger.Default.Send(ModulePluginType.显示视频检测计划监控面板, MessengerTokenEnum.窗口切换);
                        Messenger.Default.Send<VideoCheckPlan>(plan, MessengerTokenEnum.响应编辑任务);

                        DialogResult = true;
                    }
                    else
                    {
                        // When not in edit mode, confirming means deleting the existing plan.
                        // Answering No leaves the dialog open and DialogResult unchanged.
                        MessageBoxResult result = DXMessageBox.Show(win, "是否删除现有任务？", "提示", MessageBoxButton.YesNo);
                        if (result == MessageBoxResult.Yes)
                        {
                            Messenger.Default.Send(true, MessengerTokenEnum.响应删除视频检测计划);
                            DialogResult = true;
                        }
                    }

                }));
            }
        }

        private DelegateCommand _selectOutputPath;
        /// <summary>
        /// 选择输出目录
        /// </summary>
        public DelegateCommand SelectOutputPath
        {
            get
            {
                return _selectOutputPath ?? (_selectOutputPath = new DelegateCommand(() =>
                {
                    // Cancelling the folder dialog leaves ImageSavePath as it was.
                    System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ImageSavePath = dialog.SelectedPath;
                    }
                }));
            }
        }

        private DelegateCommand<object> _selectSingleCommand;
        public DelegateCommand<Object> SelectSingleCommand
        {
            get
            {
                return _selectSingleCommand ?? (_selectSingleCommand = new DelegateCommand<Object>(param =>
                {
                    if (IsEditMode)
                    {
                        var model = param as CameraInfoViewModel;
                        if (model == null)
                        {
                            return;
                        }

                        // Runs after the tree has already flipped model.Checked, and reads the
                        // children before RefreshChildrenChecked overwrites them. checkedCount is
                        // the number of cameras already counted under model through checked child
                        // groups.
                        var checkedCount = GetCheckedCameraCount(model);
                        if (model.Checked.HasValue)
                        {
                            if (model.Checked.Value)
                            {
                                // Newly checked, so only the cameras not yet counted are added.
                                // For example, a group with Count 10 holding a checked child group
                                // of 4 adds 10 - 4 = 6.
                                CameraCount += (int)model.Count - checkedCount;
                            }
                            else
                            {
                                // Newly unchecked. With no child groups counted the whole Count is
                                // removed, and otherwise only the counted child-group total is
                                // removed. When Checked is null, CameraCount does not change.
                                if (checkedCount == 0)
                                {
                                    CameraCount -= (int)model.Count;
                                }
                                else
                                {
                                    CameraCount -= checkedCount;
                                }
                            }
                        }
                        // Propagation runs downward first, so the children match model before the
                        // ancestors are recomputed from their child lists.
                        RefreshChildrenChecked(model);
                        RefreshParentChecked(model);
                    }
                }));
            }
        }

        private DelegateCommand _ftpTestingCommand;
        /// <summary>
        /// 测试FTP连接
        /// </summary>
        public DelegateCommand FtpTestingCommand
        {
            get
            {
                return _ftpTestingCommand ?? (_ftpTestingCommand = new DelegateCommand(() =>
                {
                    if (CheckedFtp())
                    {
                        XHNotifyIcon.ShowFancyBalloon("连接成功", "提示");
                    }
                }));
            }
        }
        #endregion

        #region [过程函数]

        /// <summary>
        /// 刷新子节点
        /// </summary>
        /// <param name="model"></param>
        private void RefreshChildrenChecked(CameraInfoViewModel model)
        {
            // Copies the parent's state, whether true, false or null, into each child, and writes
            // only where the value differs. Only group children are descended into further.
            var children = model.CameraTrees;
            if (children != null && children.Any())
            {
                foreach (var item in children)
                {
                    if(item.Checked != model.Checked)
                    {
                        item.Checked = model.Checked;
                    }
                    if (item.IsGroup)
                        RefreshChildrenChecked(item);
                }
            }
        }

        /// <summary>
        /// 刷新父节点
        /// </summary>
        /// <param name="model"></param>
        private void RefreshParentChecked(CameraInfoViewModel model)
        {
            var parent = model.Parent;
            // Climbing stops at the plan's root. Its parent is never touched, although the root
            // itself is recomputed when one of its children changes.
            if (parent != null && model.Id != BureauID)
            {
                // The parent starts as indeterminate and is set to true or false only when every
                // child agrees. For example, children true, true, false leave the parent null.
                parent.Checked = null;
                if (model.Checked != null && model.Checked == true)
                {
                    if (parent.CameraTrees.All(item => item.Checked != null && item.Checked == true))
                    {
                        parent.Checked = true;
                    }
                }
                else if (model.Checked != null)
                {
                    if (parent.CameraTrees.All(item => item.Checked != null && item.Checked == false))
                    {
                        parent.Checked = false;
                    }
                }

                if (parent.Id != BureauID)
                {
                    RefreshParentChecked(parent);
                }
            }
        }

        /// <summary>
        /// 获取选中镜头数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private int GetCheckedCameraCount(CameraInfoViewModel model)
        {
            int count = 0;
            var children = model.CameraTrees;
            if (children != null && children.Any())
            {
                foreach (var item in children)
                {
                    // Only group children contribute: a checked group adds its whole Count, an
                    // indeterminate group is counted recursively, and an unchecked group adds 0. A
                    // node with no children gives 0.
                    if (item.IsGroup)
                    {
                        if (item.Checked != null)
                        {
                            if ((bool)item.Checked)
                            {
                                count += (int)item.Count;
                            }
                        }
                        if (item.Checked == null)
                        {
                            count += GetCheckedCameraCount(item);
                        }
                    }

                }
            }
            return count;
        }

        /// <summary>
        /// 获取选中树列表
        /// </summary>
        /// <returns></returns>
        private List<CheckedNode> GetCheckedDictionary(CameraInfoViewModel model)
        {
            List<CheckedNode> dictionary = new List<CheckedNode>();
            // Builds a pre-order list of group nodes with their id, parent id and check state. It
            // descends only into groups whose cameras have finished loading and that have
            // children.
            foreach (var item in model.CameraTrees)
            {
                if (item.IsGroup)
                {
                    dictionary.Add(new CheckedNode { NodeID = item.Id, NodePID = item.Pid, CheckedStatus = item.Checked });
                    if (item.LoadCameraStatus == LoadCameraState.加载完毕)
                    {
                        if (item.CameraTrees.Count > 0)
                        {
                            dictionary.AddRange(GetCheckedDictionary(item));
                        }
                    }
                }
            }
            return dictionary;
        }

        private bool CheckedFtp()
        {
            LansaLin.Tools.FTP FTP = null;
            try
            {
                // Throwing here routes an empty user name through the same catch and balloon as a
                // failed connection.
                if (string.IsNullOrEmpty(FtpUser))
                {
                    throw new Exception("用户名不可为空");
                }
                // Without a port, the three-argument constructor is used. A non-numeric port makes
                // int.Parse throw, and the catch below handles it.
                if (string.IsNullOrEmpty(FtpPort))
                {
                    FTP = new FTP(FtpIP, FtpUser, FtpPwd);
                }
                else
                {
                    FTP = new FTP(FtpIP, int.Parse(FtpPort), FtpUser, FtpPwd);
                }

                FTP.Connect();

                return true;
            }
            catch (System.Exception ex)
            {
                XHNotifyIcon.ShowFancyBalloon("连接异常：" + ex.Message, "提示");
                return false;
            }
        }

        /// <summary>
        /// An empty string passes. Otherwise the commas and spaces at both ends are trimmed, and
        /// each comma-separated item must be exactly 11 characters with no space. For example,
        /// "13800000000,13900000000" passes, but "138 0000000" fails and so does ",,123".
        /// </summary>
        private bool CheckedPhoneNum(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return true;
            }
            str = str.Trim(new char[] { ',', ' ' });
            var strArr = str.Split(',');
            foreach (var item in strArr)
            {
                if (item.Contains(' '))
                {
                    return false;
                }
                if (item.Length != 11)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
