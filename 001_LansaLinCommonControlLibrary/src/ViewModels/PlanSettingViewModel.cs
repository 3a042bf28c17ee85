/*
 * Backs an editor for a plan's split-screen cells on a matrix wall. Cells in LstScreenCell are put
 * into groups, and each group gets a carousel interval and a list of cameras picked from a
 * searchable channel tree. Pending changes are then saved or rolled back. InitScreen works on the
 * cells already in LstScreenCell: it marks every cell Detached, makes all cells of a group share
 * one Cameras collection, and records the snapshot that RecoverDefault restores from. Edits move
 * cells to Added, Modified or Deleted, and SavePlanModify checks and sends only those cells, then
 * marks them Unchanged. A tree channel's Enable flag is cleared while a group holds it.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LansaLin.BaseControlLibrary.Controls;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Common;
using LansaLin.CommonControlLibrary.Views;
using LansaLin.Commons;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.IModule;
using LansaLin.Models;
using LansaLin.Models.Entities;
using LansaLin.Service;
using LansaLin.XHLog;
#pragma warning disable 612

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// viewModel
    /// </summary>
    public class PlanSettingViewModel : ViewModelBase
    {
        //当前滚动背景颜色
        private Canvas _canvasInButton;
        //预案的分屏数据
        private List<MatrixSplitScreenViewModel> _originalCells = new List<MatrixSplitScreenViewModel>();
        //公共资源字典
        private ResourceDictionary _resources;
        //第一个选中的分屏
        private MatrixSplitScreenViewModel _previousSplitScreen = null;

        #region 构造函数   
        /// <summary>
        /// Loads the style dictionary from this library's resources to take the warning canvas, and
        /// fills the carousel interval choices; 20, the first choice, is also the interval a new
        /// group starts with.
        /// </summary>
        public PlanSettingViewModel()
        {
            //获取公共资源字典
            _resources = new ResourceDictionary { Source = new Uri("pack://application:,,,/LansaLin.CommonControlLibrary;component/Styles/MatrixPlanSettingStyle.xaml") };
            //获取当前滚动背景颜色
            _canvasInButton = _resources["MistakeCanvas"] as Canvas;
            LstDisplaytimeinterval = new ObservableCollection<int>() { 20,30,45,60,90};
        }
        #endregion

        #region 属性
        /// <summary>
        /// 该预案是否有修改过
        /// </summary>
        public bool IsEditing
        {
            get
            {
                // With no cells at all the plan counts as edited; otherwise it is edited when any
                // cell is Added, Modified or Deleted.
                if (LstScreenCell == null || LstScreenCell.Count < 1)
                {
                    return true;
                }
                return !LstScreenCell.All(s => s.DataState == System.Data.DataRowState.Detached || s.DataState == System.Data.DataRowState.Unchanged);
            }
        }
        /// <summary>
        /// 该预案是否有保存过
        /// </summary>
        public bool IsSaved {get;set;}
        /// <summary>
        /// When true, SelectedScreenCell adds the clicked cell to the selection instead of
        /// replacing it; ReleaseGroup, CreatedSplitScreen, RecoverDefault and each refresh of a
        /// grouped cell in SetCellContent set it back to false.
        /// </summary>
        public bool CurrentHasPressCtrl { get; set; }
        /// <summary>
        /// 当前分屏
        /// </summary>
        public MatrixSplitScreenViewModel CurrentSplitScreen { get => GetProperty<MatrixSplitScreenViewModel>(() => CurrentSplitScreen); set => SetProperty(() => CurrentSplitScreen, value); }
        /// <summary>
        /// 轮播时间值集合
        /// </summary>
        public ObservableCollection<int> LstDisplaytimeinterval { get => GetProperty<ObservableCollection<int>>(() => LstDisplaytimeinterval); set { SetProperty(() => LstDisplaytimeinterval, value); RaisePropertiesChanged("LstDisplaytimeinterval"); } }
       
        /// <summary>
        /// 左侧树状所有的镜头
        /// </summary>
        public ObservableCollection<ChannelinfoExtend> LstChannelModel
        {
            get { return GetProperty(() => LstChannelModel); }
            set
            {
                SetProperty(() => LstChannelModel, value);
            }
        }
        /// <summary>
        /// 搜索文本
        /// </summary>
        public string SearchText { get => GetProperty(() => SearchText); set => SetProperty(() => SearchText, value); }
        /// <summary>
        /// 右侧已添加分组的镜头
        /// </summary>
        public ObservableCollection<Channelinfo> LstSelectedChannelModel { get => GetProperty(() => LstSelectedChannelModel); set => SetProperty(() => LstSelectedChannelModel, value); }
        /// <summary>
        /// 当前分屏集合
        /// </summary>
        public ObservableCollection<MatrixSplitScreenViewModel> LstScreenCell { get => GetProperty(() => LstScreenCell); set => SetProperty(() => LstScreenCell, value); }
        /// <summary>
        /// 预案信息实体类
        /// </summary>
        public MatrixPlanInfoViewModel PlanInfo { get => GetProperty(() => PlanInfo); set => SetProperty(() => PlanInfo, value); }
        #endregion

        #region 功能函数

        #region 搜索操作
        /// <summary>
        /// 树状结构中搜索功能
        /// </summary>
        public DelegateCommand SearchCommand => _searchCommand ?? (_searchCommand = new DelegateCommand(() =>
        {
            // The cast requires the channel collection's default view to be a ListCollectionView;
            // the filter is set on that default view, so anything bound to LstChannelModel through
            // it shows the filtered result.
            var defaultView = (ListCollectionView)CollectionViewSource.GetDefaultView(LstChannelModel);
            // Empty or null text removes the filter and shows every channel again.
            if (string.IsNullOrEmpty(SearchText))
            {
                defaultView.Filter = null;
                return;
            }
            // Matching is a case-sensitive substring test on the channel name, e.g. "Gate" matches
            // "North Gate" but not "north gate".
            defaultView.Filter = b => ((Channelinfo)b).Channelname.Contains(SearchText);
        }));
        #endregion

        #region 保存操作
        /// <summary>
        /// 保存事件
        /// </summary>
        public DelegateCommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(SavePlanModify));

        /// <summary>
        /// Checks that a group holds at least as many cameras as it has cells: with 3 cells of gid
        /// all sharing a 2-camera collection, count is 3 and the check fails. A gid with no cells
        /// passes.
        /// </summary>
        private bool JubgeCameraQuantity(string gid)
        {
            var screens = LstScreenCell.Where(c => c.ScreenModel.opGroupId == gid);
            if (screens == null || screens.Count() < 1)
            {
                return true;
            }
            int count = screens.Count();
            foreach (var item in screens)
            {
                // A cell whose Cameras is null fails the check as well.
                if (item.Cameras == null || item.Cameras.Count < count)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 执行保存操作
        /// </summary>
        private void SavePlanModify()
        {
            // Sends only pending cells. screens is a deferred query, so it is evaluated again by
            // each loop and by the list sent to the data layer; all of these see the same cells,
            // because nothing changes DataState before the success loop.
            try
            {
                var screens = LstScreenCell.Where(s => s.DataState != DataRowState.Detached && s.DataState != DataRowState.Unchanged);
                bool needSave = false;
                //判断分屏是否修改
                foreach (MatrixSplitScreenViewModel item in screens)
                {
                    // The interval is copied into the model of each pending cell before any check
                    // runs, so the copy stays even when a later check returns early.
                    item.ScreenModel.displaytimeinterval = item.Displaytimeinterval;
                    switch (item.DataState)
                    {
                        // A cell released by ReleaseGroup always makes the save needed; its
                        // channelId was already emptied there, so the join below is skipped for
                        // it.
                        case DataRowState.Deleted:
                            needSave = true;
                            continue;
                        case DataRowState.Modified:
                        case DataRowState.Added:
                            // A Modified or Added cell without a group does not make the save
                            // needed on its own, but it still goes into the update list, because
                            // that list filters by DataState only.
                            if (string.IsNullOrWhiteSpace(item.ScreenModel.opGroupId))
                            {
                                continue;
                            }
                            // One group that is short of cameras, e.g. 3 cells sharing 2 cameras,
                            // stops the whole save before any data is sent.
                            if(!JubgeCameraQuantity(item.ScreenModel.opGroupId))
                            {
                                XHNotifyIcon.ShowFancyBalloon("镜头数量必须要等于或大于该组的分屏数量,请修改后再保存!", "提示");
                                return;
                            }
                            needSave = true;
                            break;
                        default:
                            break;
                    }
                    if (item.Cameras != null)
                    {
                        // The model keeps the cameras as comma-joined ids, e.g. ids "7" and "9"
                        // give "7,9"; InitScreen's snapshot and RecoverDefault use the same form.
                        item.ScreenModel.channelId = string.Join(",", item.Cameras.Select(c => c.Id));
                    }
                }
                // With no Deleted cell and no grouped Added or Modified cell, there is nothing to
                // send.
                if (!needSave)
                {
                    XHNotifyIcon.ShowFancyBalloon("当前没有要保存的操作", "提示");
                    return;
                }
                // This check covers every grouped cell, pending or not; a 0 here comes from
                // carousel text that failed to parse.
                if (!LstScreenCell.Where(s => !string.IsNullOrEmpty(s.ScreenModel.opGroupId)).All(s => s.Displaytimeinterval > 0))
                {
                    XHNotifyIcon.ShowFancyBalloon("轮播时间不能为空,无法保存!", "提示");
                    return;
                }
                // While the plan is running, changes are accepted only when its wall is locked.
                if(this.PlanInfo.ExecuteStatus == PlanExecuteStatus.Execute && !PlanInfo.MatrixWall.IsLocked)
                {
                    XHNotifyIcon.ShowFancyBalloon("预案正在执行，请先锁定预案后再修改预案", "提示");
                    return;
                }

                // Only a true result marks the cells saved; false leaves them pending, so the same
                // save can be tried again.
                bool success = XHScreenPlanDal.AsyncUpdateSplitScreen(screens.Select(s => s.ScreenModel).ToList());
                if (success)
                {
                    foreach (MatrixSplitScreenViewModel screen in screens)
                    {
                        // Unchanged takes these cells out of every pending filter, so IsEditing
                        // turns false and RecoverDefault leaves them alone.
                        screen.DataState = DataRowState.Unchanged;
                    }
                    this.IsSaved = true;
                    //写日志
                    XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003132", "预案配置保存成功", DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                    XHNotifyIcon.ShowFancyBalloon("保存成功", "提示");
                    // Sends a message on the plan-execution refresh token so that any registered
                    // receivers can update.
                    Messenger.Default.Send<int>(0, MessengerTokenEnum.TokenOfRefreshPlanExecute);
                }
                else
                {
                    //写日志
                    XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003132", "预案配置保存失败", DateTime.Now, DateTime.Now, 1, "", "00002", "预案配置保存失败", "N");
                    XHNotifyIcon.ShowFancyBalloon("保存失败", "提示");
                }
            }
            catch (Exception ex)
            {
                //写日志
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003132", "预案配置保存异常", DateTime.Now, DateTime.Now, 2, "", "00001", ex.Message, "N");
                // An exception is logged with status 2 and shown; if it comes before the update
                // returns, every cell stays pending.
                XHNotifyIcon.ShowFancyBalloon("保存错误:" + ex.Message, "提示");
            }
        }
        #endregion

        #region 取消操作
        /// <summary>
        /// 取消功能
        /// </summary>
        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelOption));
        /// <summary>
        /// 取消操作
        /// </summary>
        private void CancelOption()
        {
            XHMessageBox.Show("确定要取消当前操作吗", "提示", System.Windows.MessageBoxButton.YesNo);
        }
        #endregion

        #region 删除镜头操作
        /// <summary>
        /// 删除镜头命令
        /// </summary>
        public DelegateCommand<Channelinfo> DeleteCommand =>
            _deleteCommand ?? (_deleteCommand = new DelegateCommand<Channelinfo>(DeleteChannel));

        /// <summary>
        /// 删除镜头
        /// </summary>
        /// <param name="channel"></param>
        private void DeleteChannel(Channelinfo channel)
        {
            // Removes a camera from the group that holds it. First throws when no cell holds the
            // channel, and Single throws unless exactly one entry of the right-hand list has its
            // id; both cases end in the logged catch before anything changes.
            try
            {
                string gid = LstScreenCell.First(s => s.Cameras != null && s.Cameras.Any(c => c.Id == channel.Id)).ScreenModel.opGroupId;
                Channelinfo selectedModel = LstSelectedChannelModel.Single(s => s.Id == channel.Id);
                if (selectedModel != null)
                {
                    // When the right-hand list is the current cell's Cameras collection, as
                    // SelectedScreenCell sets it, this one Remove takes the camera off every cell
                    // that shares that collection.
                    LstSelectedChannelModel.Remove(selectedModel);
                }
                if(channel != null)
                {
                    var targetChannelModel = LstChannelModel.SingleOrDefault(c => c.Id == channel.Id);
                    if(targetChannelModel != null)
                    {
                        // The channel can be picked again in the tree.
                        targetChannelModel.Enable = true;
                    }
                }
                if (!string.IsNullOrEmpty(gid))
                {
                    var screens = LstScreenCell.Where(c => c.ScreenModel.opGroupId == gid);
                    foreach (MatrixSplitScreenViewModel item in screens)
                    {
                        // All cells of the group are marked Modified so the save sends them. They
                        // are refreshed because the camera count dropped, which may bring up the
                        // warning canvas.
                        item.DataState = DataRowState.Modified;
                        SetCellContent(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("DeleteChannel 方法:" + ex.Message);
            }
        }
        #endregion

        #region 改变轮播时间操作
        /// <summary>
        /// 当改变轮播时间时
        /// </summary>
        public DelegateCommand<string> SelectionChangedCommand => _selectionChangedCommand ?? (_selectionChangedCommand = new DelegateCommand<string>(timestring =>
        {
            // The parsed interval is applied to the cells of the current cell's group, or to the
            // current cell alone when it has no group. Text that fails to parse gives 0, which
            // blocks the next save.
            if(CurrentSplitScreen == null)
            {
                return;
            }
            int time = 0;
            int.TryParse(timestring,out time);
            string gid = CurrentSplitScreen.ScreenModel.opGroupId;
            // The non-empty test keeps an ungrouped current cell from spreading its interval to
            // every other ungrouped cell, whose group id is empty too.
            foreach (var item in LstScreenCell.Where(s => s == CurrentSplitScreen || (!string.IsNullOrEmpty(gid) && s.ScreenModel.opGroupId == gid)))
            {
                if(item != null)
                {
                    item.Displaytimeinterval = time;
                    // Modified puts the cells in the next save; an ungrouped cell changed this way
                    // still does not make the save needed.
                    item.DataState = DataRowState.Modified;
                }
            }
        }));
        #endregion

        #region 解除分组
        /// <summary>
        ///当前操作事件
        /// </summary>
        public DelegateCommand ReleaseGroupCommand => _releaseGroupCommand ?? (_releaseGroupCommand = new DelegateCommand(ReleaseGroup));
        /// <summary>
        /// 解除分组
        /// </summary>
        private void ReleaseGroup()
        {
            // Takes each selected grouped cell out of its group and marks it Deleted, so the next
            // save sends it with empty group and channel ids.
            try
            {
                //返回集合
                IEnumerable<MatrixSplitScreenViewModel> screens = LstScreenCell.Where(s => s.Selected == true && !string.IsNullOrEmpty(s.ScreenModel.opGroupId));
                if (screens == null)
                {
                    return;
                }
                foreach (MatrixSplitScreenViewModel screen in screens)
                {
                    // The count still includes this cell, so it is 1 only for the last cell left
                    // in the group. For a group of 3 cells all selected, the first two releases
                    // find 3 and 2, and only the third frees the brush and the cameras. With only
                    // 2 of the 3 selected, the remaining cell keeps its cameras taken.
                    if (LstScreenCell.Where(s => s.ScreenModel.opGroupId == screen.ScreenModel.opGroupId).Count() <= 1)
                    {
                        GroupBrushHelper.RemoveBrush(screen.ScreenModel.opGroupId);
                        // The last cell still holds the shared collection, because the cells
                        // released before it each got a new one, so its cameras are the group's;
                        // each is enabled again in the tree.
                        if (screen.Cameras.Count > 0)
                        {
                            foreach (Channelinfo item in screen.Cameras)
                            {
                                ChannelinfoExtend targetChannelModel = LstChannelModel.SingleOrDefault(c => c.Id == item.Id);
                                if (targetChannelModel != null)
                                {
                                    targetChannelModel.Enable = true;
                                }
                            }
                        }
                    }
                    screen.DataState = DataRowState.Deleted;
                    // The old id is kept so that the cells still in the group can be refreshed
                    // once this one has left.
                    string gid = screen.ScreenModel.opGroupId;
                    screen.ScreenModel.opGroupId = string.Empty;
                    screen.ScreenModel.channelId = string.Empty;
                    // A new empty collection separates this cell from the group's shared one and
                    // leaves the other cells' cameras untouched.
                    screen.Cameras = new ObservableCollection<Channelinfo>();
                    screen.GroupColorBrush = GroupBrushHelper.GetDefaultBrush();
                    // 0 means no interval; the cell is now ungrouped, so the save's interval check
                    // skips it.
                    screen.Displaytimeinterval = 0;
                    SetCellContent(screen);
                    //设置分组中的其它分屏信息
                    SetCellContent(LstScreenCell.Where(s => s.ScreenModel.opGroupId == gid));
                }

                CurrentHasPressCtrl = false;
                // The right-hand list and the join anchor are cleared, so the next pick or new
                // group starts from a fresh cell click.
                this.LstSelectedChannelModel = null;
                _previousSplitScreen = null;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("ReleaseGroup 方法:" + ex.Message);
                // The error is logged and then passed on to the caller of the command.
                throw ex;
            }
        }
        #endregion

        #region 选择分屏
        /// <summary>
        /// 选择分屏命令
        /// </summary>
        public DelegateCommand<MatrixSplitScreenViewModel> MouseDownCommand =>
            _mouseDownCommand ?? (_mouseDownCommand = new DelegateCommand<MatrixSplitScreenViewModel>(SelectedScreenCell));

        /// <summary>
        /// 选择分屏
        /// </summary>
        /// <param name="screen">当前选中的分屏对象</param>
        private void SelectedScreenCell(MatrixSplitScreenViewModel screen)
        {
            // The clicked cell becomes current first; a null argument then fails on Selected and
            // is only logged, which leaves CurrentSplitScreen null.
            try
            {
                CurrentSplitScreen = screen;
                // With CurrentHasPressCtrl set, earlier selections stay and this cell is added;
                // otherwise every other cell is deselected first.
                if (CurrentHasPressCtrl)
                {
                    screen.Selected = true;
                }
                else
                {
                    //设置已选中的分屏状态
                    var screens = LstScreenCell.Where(s => s != screen);
                    if(screens != null)
                    {
                        foreach (MatrixSplitScreenViewModel item in screens)
                        {
                            item.Selected = false;
                        }
                    }               
                    screen.Selected = true;
                }
                // The right-hand list becomes the cell's own Cameras collection, not a copy, so
                // later picks and removals there change this cell and every cell that shares the
                // collection.
                this.LstSelectedChannelModel = CurrentSplitScreen.Cameras;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("SelectedScreenCell 方法:" + ex.Message);
            }
        }
        #endregion

        #region 划分分组
        /// <summary>
        /// 创建分组命令
        /// </summary>
        public DelegateCommand CreatedSplitScreenCommand => _createdSplitScreenCommand ?? (_createdSplitScreenCommand = new DelegateCommand(CreatedSplitScreen));
        /// <summary>
        /// 创建分组
        /// </summary>
        private void CreatedSplitScreen()
        {
            // Clearing the anchor makes the first ungrouped selected cell, in LstScreenCell order,
            // start a new group, and every later ungrouped selected cell join it. E.g. with A
            // already grouped and B and C ungrouped, all selected: A is skipped, B gets a new id,
            // and C joins B's group.
            _previousSplitScreen = null;
            var screens = LstScreenCell?.Where(s => s.Selected);
            if (screens != null)
            {
                foreach (MatrixSplitScreenViewModel screen in screens)
                {
                    SetSplitScreenGroupId(screen);
                }
            }

            CurrentHasPressCtrl = false;
            // Before any cell has been clicked there is no current cell and no list to show.
            this.LstSelectedChannelModel = CurrentSplitScreen?.Cameras;
        }
        /// <summary>
        /// 合并分组
        /// </summary>
        /// <param name="screen">当前选中的分屏对象</param>
        private void SetSplitScreenGroupId(MatrixSplitScreenViewModel screen)
        {

            try
            {
                // A cell that already has a group is left as it is and does not become the anchor.
                if(!string.IsNullOrEmpty(screen.ScreenModel.opGroupId))
                {
                    return;
                }
                if (_previousSplitScreen != null)//第一个选中的分屏
                {
                    // Joining copies the anchor's id, interval and brush and takes the very same
                    // Cameras instance, so the group keeps one shared camera list; all of its
                    // cells are refreshed because the cell count grew, which can raise the warning
                    // on each.
                    screen.ScreenModel.opGroupId = _previousSplitScreen.ScreenModel.opGroupId;
                    screen.Displaytimeinterval = _previousSplitScreen.Displaytimeinterval;
                    screen.GroupColorBrush = _previousSplitScreen.GroupColorBrush;
                    screen.Cameras = _previousSplitScreen.Cameras;
                    SetCellContent(LstScreenCell.Where(c => c.ScreenModel.opGroupId == _previousSplitScreen.ScreenModel.opGroupId));                   
                }
                else//选择的是其他分屏
                {
                    // A new group gets a 32-hex-digit id from a fresh GUID, the interval 20 and a
                    // brush chosen for that id; its Cameras stays whatever the cell already held.
                    screen.ScreenModel.opGroupId = Guid.NewGuid().ToString("N");
                    screen.Displaytimeinterval = 20;
                    screen.GroupColorBrush = GroupBrushHelper.GetBrushByGroup(screen.ScreenModel.opGroupId);
                    SetCellContent(screen);
                }
                // Both new and joined cells become Added, so the next save sends them, though it
                // refuses while the group has fewer cameras than cells.
                screen.DataState = DataRowState.Added;
                // Each grouped cell becomes the anchor; they all share one id, so later joins land
                // in the same group either way.
                _previousSplitScreen = screen;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("MouseDownSplitScreen 方法:" + ex.Message);
            }
        }
        /// <summary>
        /// 初始化分屏状态
        /// </summary>
        /// <param name="screen"></param>
        private void SetCellContent(MatrixSplitScreenViewModel screen,string gid = "")
        {
            // Refreshes one cell's badge. An ungrouped cell shows no text. A grouped cell shows
            // its camera count, but when that count is below the number of cells in the group, the
            // count is hidden and the warning canvas shown instead, the same rule
            // JubgeCameraQuantity applies on save. E.g. 2 cameras in a 3-cell group show the
            // canvas, 3 or more show the number. A non-empty gid argument counts that group
            // instead of the cell's own.
            try
            {
                if (screen == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(gid))
                {
                    gid = screen.ScreenModel.opGroupId;
                }
                if (string.IsNullOrEmpty(gid))
                {
                    screen.CanvasVisibility = Visibility.Collapsed;
                    screen.ContentVisibility = Visibility.Visible;
                    screen.Content = "";
                    return;
                }
                //分屏总数
                int count = LstScreenCell.Count(c => c.ScreenModel.opGroupId == gid);
                // A grouped cell needs a non-null Cameras; otherwise the exception is only logged
                // and the cell keeps its earlier display.
                screen.Content = screen.Cameras.Count.ToString();
                if (screen.Cameras.Count >= count)
                {
                    screen.CanvasVisibility = Visibility.Collapsed;
                    screen.ContentVisibility = Visibility.Visible;
                }
                else
                {
                    screen.CanvasVisibility = Visibility.Visible;
                    screen.ContentVisibility = Visibility.Collapsed;
                }
                // Each successful refresh of a grouped cell also ends Ctrl multi-selection.
                CurrentHasPressCtrl = false;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("SetCellContent 方法:" + ex.Message);
            }
        }
        /// <summary>
        /// Refreshes each cell of a sequence; a deferred query is evaluated here, against the group
        /// ids as they stand at this point.
        /// </summary>
        private void SetCellContent(IEnumerable<MatrixSplitScreenViewModel> screens)
        {
            if (screens == null)
            {
                return;
            }
            foreach  (var item in screens)
            {
                SetCellContent(item);
            }
        }
        #endregion

        #region 选择镜头命令
        /// <summary>
        /// 镜头重载按钮曾命令
        /// </summary>
        public DelegateCommand<Channelinfo> SelectionCommand =>
            _selectionCommand ?? (_selectionCommand = new DelegateCommand<Channelinfo>(SelectionValue));

        /// <summary>
        /// 重写镜头命令
        /// </summary>
        /// <param name="channel"></param>
        private void SelectionValue(Channelinfo channel)
        {
            // Adds one tree channel to the current cell's group. It needs a current cell that has
            // a group, and LstSelectedChannelModel must be non-null, as SelectedScreenCell sets
            // it; otherwise Add throws, and the error is logged and passed on.
            try
            {
                if (channel == null)
                {
                    return;
                }
                if ( CurrentSplitScreen == null)
                {
                    XHNotifyIcon.ShowFancyBalloon("请先选择目标分屏,再执行该操行!", "提示");
                    return;
                }               
                if(string.IsNullOrEmpty(CurrentSplitScreen.ScreenModel.opGroupId))
                {
                    XHNotifyIcon.ShowFancyBalloon("空白分屏无法添加镜头，请先新建分组!", "提示");
                    return;
                }
                // A channel that is missing from the tree, or disabled because a group holds it,
                // is ignored, so this path never gives a channel to a second group.
                var targetChannelModel = LstChannelModel.SingleOrDefault(c => c.Id == channel.Id);
                if(targetChannelModel != null)
                {
                    if(!targetChannelModel.Enable)
                    {
                        return;
                    }
                    // Disabling marks the channel as taken; DeleteChannel, ReleaseGroup and
                    // RecoverDefault enable it again.
                    targetChannelModel.Enable = false;
                }
                else
                {
                    return;
                }
                if (!LstSelectedChannelModel.Contains(channel))
                {
                    LstSelectedChannelModel.Add(channel);
                }
                // The group's cells are marked Modified and refreshed, since the camera count may
                // now reach the cell count.
                SetScreensState();
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("SelectionValue 方法:" + ex.Message);
                throw ex;
            }
            
        }

        /// <summary>
        /// 镜头重载按钮曾命令
        /// </summary>
        /// <param name="channels">镜头集合</param>
        public void SelectionMultValue(List<ChannelinfoExtend> channels)
        {
            // Public counterpart of SelectionValue for several tree items at once, with the same
            // checks on the current cell.
            try
            {
                if(channels == null)
                {
                    return;
                }
                if (CurrentSplitScreen == null)
                {
                    XHNotifyIcon.ShowFancyBalloon("请先选择目标分屏,再执行该操行!", "提示");
                    return;
                }
                if (string.IsNullOrEmpty(CurrentSplitScreen.ScreenModel.opGroupId))
                {
                    XHNotifyIcon.ShowFancyBalloon("空白分屏无法添加镜头，请先新建分组!", "提示");
                    return;
                }
                List<string> ids = channels.Select(c => c.Id).ToList();
                var targetChannelModels = LstChannelModel.Where(c => ids.Contains(c.Id));
                if (targetChannelModels != null)
                {
                    // All matching tree entries are disabled. Unlike in SelectionValue, an entry
                    // that is already disabled does not stop its channel being added below, and
                    // channels whose ids are not in the tree are added too.
                    foreach (ChannelinfoExtend item in targetChannelModels)
                    {
                        if (item.Enable == true)
                        {
                            item.Enable = false;
                        }
                    }
                }
                else
                {
                    return;
                }
                foreach (var channel in channels)
                {
                    // Duplicates are found by Id, so a channel whose id is already listed is
                    // skipped even if it is a different object.
                    if (!LstSelectedChannelModel.Any(c => c.Id == channel.Id))
                    {
                        LstSelectedChannelModel.Add(channel);
                    }
                }
                SetScreensState();
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("SelectionValue 方法:" + ex.Message);
                throw ex;
            }
            
        }
        /// <summary>
        /// 设置分屏状态
        /// </summary>
        private void SetScreensState()
        {
            // Needs CurrentSplitScreen to be set; both callers check it. Each cell sharing its
            // group id is marked Modified for the save and refreshed.
            var screens = LstScreenCell.Where(s => s.ScreenModel.opGroupId == CurrentSplitScreen.ScreenModel.opGroupId);
            if (screens != null)
            {
                foreach (MatrixSplitScreenViewModel screen in screens)
                {
                    screen.DataState = DataRowState.Modified;
                    SetCellContent(screen);
                }
            }
        }
        #endregion

        #region 恢复初始状态
        /// <summary>
        /// 初始化分屏集合状态
        /// </summary>
        public void InitScreen()
        {
            // Resets the editing state of the loaded cells and builds the snapshot that
            // RecoverDefault restores from.
            try
            {
                _previousSplitScreen = null;
                List<string> gids = (LstScreenCell.Where(s => !string.IsNullOrEmpty(s.ScreenModel.opGroupId)).Select(s => s.ScreenModel.opGroupId)).Distinct().ToList();
                foreach (MatrixSplitScreenViewModel cell in LstScreenCell)
                {
                    cell.GroupColorBrush = GroupBrushHelper.GetDefaultBrush();
                    // Detached means loaded and untouched; the pending filters and IsEditing skip
                    // such cells.
                    cell.DataState = DataRowState.Detached;
                    // A stored interval of 0 or less is shown as 10; any other stored value is
                    // shown as it is, e.g. 45 stays 45.
                    if (cell.ScreenModel.displaytimeinterval <= 0)
                    {
                        cell.Displaytimeinterval = 10;
                    }
                    else
                    {
                        cell.Displaytimeinterval = cell.ScreenModel.displaytimeinterval;
                    }
                }
                // Brushes are prepared for all group ids before any cell asks for one below.
                GroupBrushHelper.InitBrush(gids);
                foreach (var gid in gids)
                {
                    var screens = LstScreenCell.Where(s => s.ScreenModel.opGroupId == gid);
                    // The first cell's collection becomes the one collection the whole group
                    // shares; an empty list or a null first entry is replaced by a new empty
                    // collection. E.g. with A holding [c1, c2] and B in the same group, both end
                    // up with A's collection.
                    var cameras = screens.First().Cameras;
                    if (screens == null || cameras.Count == 0 || cameras?[0] == null)
                    {
                        cameras = new ObservableCollection<Channelinfo>();
                    }
                    foreach (var item in screens)
                    {
                        item.GroupColorBrush = GroupBrushHelper.GetBrushByGroup(gid);
                        item.Cameras = cameras;
                        SetCellContent(item);
                        // Only grouped cells get a snapshot entry, holding the cell id, group id,
                        // brush and comma-joined camera ids; a cell without an entry is restored
                        // as ungrouped.
                        MatrixSplitScreenViewModel cell = new MatrixSplitScreenViewModel();
                        cell.GroupColorBrush = GroupBrushHelper.GetBrushByGroup(gid);
                        cell.ScreenModel = new XHSplitScreen { id = item.ScreenModel.id, opGroupId = gid, channelId = string.Join(",", cameras.Select(c => c.Id)) };
                        _originalCells.Add(cell);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("InitScreen 方法:" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// 恢复默认状态
        /// </summary>
        public void RecoverDefault()
        {
            try
            {
                // Only pending cells are rebuilt from the snapshot. The cameras they hold now are
                // first freed in the tree, and those of the snapshot are taken again below.
                var screens = LstScreenCell.Where(s => s.DataState != DataRowState.Detached && s.DataState != DataRowState.Unchanged);
                // ToList runs all the lookups before any Enable flag changes; e.g. if pending
                // cells hold c3, c3 becomes pickable in the tree again.
                foreach (ChannelinfoExtend targetChannelModel in screens.SelectMany(s => s.Cameras).Select(c => LstChannelModel.SingleOrDefault(m => m.Id == c.Id)).Where(m => m != null).ToList())
                {
                    targetChannelModel.Enable = true;
                }
                foreach (MatrixSplitScreenViewModel screen in screens)
                {
                    // The cell is reset to Detached, with an empty collection and no selection,
                    // before its snapshot is applied.
                    screen.DataState = DataRowState.Detached;
                    screen.Cameras = new ObservableCollection<Channelinfo>();
                    screen.Selected = false;
                    MatrixSplitScreenViewModel originalScreen = _originalCells.SingleOrDefault(o => o.ScreenModel.id == screen.ScreenModel.id);
                    if (originalScreen != null)
                    {
                        // The snapshot ids were joined with commas, so splitting returns them; an
                        // empty channelId gives one empty id, which matches no tree entry.
                        List<string> cameraIds = originalScreen.ScreenModel.channelId.Split(',').ToList();
                        if (cameraIds == null || cameraIds.Count < 1)
                        {
                            continue;
                        }
                        // A cell of the group that is not rebuilt, or is rebuilt already, lends its
                        // collection, whose cameras are taken already, so the group shares one again.
                        MatrixSplitScreenViewModel groupCell = LstScreenCell.FirstOrDefault(s => s != screen && s.ScreenModel.opGroupId == originalScreen.ScreenModel.opGroupId && (s.DataState == DataRowState.Detached || s.DataState == DataRowState.Unchanged));
                        if (groupCell != null)
                        {
                            screen.Cameras = groupCell.Cameras;
                        }
                        else
                        {
                            // Otherwise the cameras are taken from the tree again. E.g. group G of
                            // A and B holding c1 and c2, both released: the second release freed
                            // c1 and c2, so A takes them back here, and B, now finding A Detached,
                            // shares A's collection.
                            foreach (string id in cameraIds)
                            {
                                ChannelinfoExtend targetChannelModel = LstChannelModel.SingleOrDefault(c => c.Id == id);
                                if (targetChannelModel != null)
                                {
                                    targetChannelModel.Enable = false;
                                    screen.Cameras.Add(targetChannelModel);
                                }
                            }
                        }
                        // The group id and brush come back from the snapshot; the interval and the
                        // model's channelId keep their current values.
                        screen.ScreenModel.opGroupId = originalScreen.ScreenModel.opGroupId;
                        screen.GroupColorBrush = originalScreen.GroupColorBrush;
                    }
                    else
                    {
                        // A cell with no snapshot entry had no group at InitScreen, so it goes
                        // back to having none.
                        screen.ScreenModel.opGroupId = string.Empty;
                        screen.GroupColorBrush = GroupBrushHelper.GetDefaultBrush();
                    }
                    SetCellContent(screen);
                }
                // Cells that were not pending are deselected as well, so no selection survives the
                // reset.
                foreach (var screen in LstScreenCell.Where(s => s.DataState == DataRowState.Detached || s.DataState == DataRowState.Unchanged))
                {
                    screen.Selected = false;
                }
                // The right-hand list follows the current cell's collection, which may be new.
                this.LstSelectedChannelModel = CurrentSplitScreen?.Cameras;
                CurrentHasPressCtrl = false;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("InitScreen 方法:" + ex.Message);
                throw ex;
            }
        }
        #endregion
        #endregion

        #region Command
        /// <summary>
        /// Backing fields for the commands above; each command property creates its command on
        /// first access and returns that same instance afterwards.
        /// </summary>
        private DelegateCommand _searchCommand;
        private DelegateCommand _saveCommand;
        private DelegateCommand _cancelCommand;
        private DelegateCommand<Channelinfo> _deleteCommand;
        private DelegateCommand<string> _selectionChangedCommand;
        private DelegateCommand _releaseGroupCommand;
        private DelegateCommand<MatrixSplitScreenViewModel> _mouseDownCommand;
        private DelegateCommand _createdSplitScreenCommand;
        private DelegateCommand<Channelinfo> _selectionCommand;
        #endregion
    }
}
#pragma warning restore 612
