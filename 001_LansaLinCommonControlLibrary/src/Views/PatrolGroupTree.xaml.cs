/*
 * Shows a tree of patrol groups, each holding cameras, and lets the user add, edit, delete, start,
 * pause, resume, stop and matrix-bind groups from a context menu or by dragging cameras and camera
 * groups onto the tree. Changes to groups and cameras are first saved through XHPatrolDal and then
 * mirrored into the PatrolGroupViewModel tree under PatrolGroupTreeViewModel. Playback actions
 * only set state on the view model and send Messenger messages for other receivers to act on. The
 * tree's selected item is the shared state: right-click and drag-over select the node under the
 * cursor, and the menu handlers, the enable checks and the drop handler all read
 * patrolTree.SelectedItem. Each time the popup opens, enablement and then visibility are
 * recomputed, and IsMatrixPatrol decides which set of items is visible.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Bars;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using LansaLin.BaseControlLibrary.Controls;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Services;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Commons;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Entities.Enum;
using LansaLin.IModule;
using LansaLin.Models.DTOs;
using LansaLin.Tools;
using LansaLin.XHLog;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// PatrolGroupTree.xaml 的交互逻辑
    /// </summary>
    public partial class PatrolGroupTree : UserControl
    {
        #region Field
        private int _patrolInterval;
        private Dictionary<int, PatrolGroupViewModel> dictPlayCameras = new Dictionary<int, PatrolGroupViewModel>();
        /// <summary>
        /// Holds the last index received on the CurrentCellIndex message; -1 until the first such
        /// message arrives.
        /// </summary>
        private int _disPlayCell = -1;
        /// <summary>
        /// Group whose node was last under the cursor during a drag; OnDragLeave reads it to
        /// collapse that group once the cursor moves to another group or to empty space.
        /// </summary>
        private PatrolGroupViewModel lastOverGroupModel;
        private PatrolGroupViewModel currentOverGroupModel;
        /// <summary>
        /// Height in device-independent pixels of the band at the top and bottom edges where
        /// OnDragOver scrolls the tree.
        /// </summary>
        private const float scrollRegion = 20f;
        private static TaskFactory patrolTreeTaskFactory = new TaskFactory();
        private static CancellationTokenSource stopTask = new CancellationTokenSource();
        #endregion


        #region Ctor

        public PatrolGroupTree(bool isMatrix = false)
        {
            // InitializeComponent must run first, because the menu items that
            // InitContextMenuEvents wires up are fields created from the XAML.
            InitializeComponent();
            this.DataContext = new PatrolGroupTreeViewModel();
            this.InitContextMenuEvents();
            this.IsMatrixPatrol = isMatrix;
            // Keeps only the latest cell index; this handler does nothing else with it.
            Messenger.Default.Register<int>(this, MessengerTokenEnum.CurrentCellIndex, (g) =>
            {
                this._disPlayCell = g;
            });
            // Stop requests from a timeout can come from outside the UI thread, so the stop
            // is queued on the Dispatcher. Every running top-level group is stopped, whatever
            // node is selected.
            Messenger.Default.Register<bool>(this, MessengerTokenEnum.StopPatrolGroupByOutTime, (b) =>
            {
                // A false payload is ignored, so only a true message triggers the stop.
                if (b)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        try
                        {
                            // Without the stop permission the exception goes to the catch below,
                            // and the user then sees an info message instead of any group being
                            // stopped.
                            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                                FunctionalAuthorityCode.REALPLAY_PATROL_STOP))
                            {
                                throw new Exception("没有轮巡组停止轮巡权限.");
                            }
                            var dataContext = this.DataContext as PatrolGroupTreeViewModel;
                            if (dataContext != null && dataContext.PatrolTrees != null && dataContext.PatrolTrees.PatrolTrees != null)
                            {
                                // ToList makes a snapshot, so the loop does not walk the live
                                // collection while the StopPatrolGroup receivers run; only
                                // top-level nodes are checked, and each running one gets its own
                                // stop message.
                                foreach (var item in dataContext.PatrolTrees.PatrolTrees.ToList())
                                {
                                    if (item.IsRunning)
                                        Messenger.Default.Send<PatrolGroupViewModel>(item, MessengerTokenEnum.StopPatrolGroup);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Messenger.Default.Send<string>(String.Format("轮巡组结束失败:{0}.", ex.Message), MessengerTokenEnum.InfoMessage);
                        }
                    }));
                }
            });
        }

        public bool IsMatrixPatrol { get; set; }

        private bool IsPatrolGroupRunning
        {
            get
            {
                var dataContext = this.DataContext as PatrolGroupTreeViewModel;
                if (dataContext != null && dataContext.PatrolTrees != null && dataContext.PatrolTrees.PatrolTrees != null && dataContext.PatrolTrees.PatrolTrees.Count > 0)
                {
                    foreach (var item in dataContext.PatrolTrees.PatrolTrees)
                    {
                        if (item.IsRunning)
                            return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region ContextMenu Commands


        /// <summary>
        /// 添加右键事件处理
        /// </summary>
        private void InitContextMenuEvents()
        {
            // Every menu item has exactly one click handler. Pause and continue share one of the
            // two visibility rules set below, and the two bind items share the other.
            this.cmAddNew.ItemClick += new ItemClickEventHandler(this.cmAddNew_ItemClick);
            this.cmModify.ItemClick += new ItemClickEventHandler(this.cmModify_ItemClick);
            this.cmDelete.ItemClick += new ItemClickEventHandler(this.cmDelete_ItemClick);
            this.cmStopPatrol.ItemClick += new ItemClickEventHandler(this.cmStopPatrol_ItemClick);
            this.cmPausePatrol.ItemClick += new ItemClickEventHandler(CmPausePatrol_ItemClick);
            this.cmContinuePatrol.ItemClick += new ItemClickEventHandler(CmContinuePatrol_ItemClick);
            this.cmStartPatrolAllCells.ItemClick += new ItemClickEventHandler(this.cmStartPatrolAllCells_ItemClick);
            this.cmStartPatrolSingleCell.ItemClick += new ItemClickEventHandler(this.cmStartPatrolSingleCell_ItemClick);
            this.cmBindAllCells.ItemClick += new ItemClickEventHandler(cmBindAllCells_ItemClick);
            this.cmBindSelectedCells.ItemClick += new ItemClickEventHandler(cmBindSelectedCells_ItemClick);
        }

        /// <summary>
        /// 根据当前场景设置右键菜单的显示状态。
        /// </summary>
        private void SetContextMenuVisible(bool isVisible)
        {
            // Editing, deleting, stopping and multi-cell start are shown only when isVisible is
            // true, which PopupMenu_Opening passes as the opposite of IsMatrixPatrol.
            this.cmAddNew.IsVisible = isVisible;
            this.cmModify.IsVisible = isVisible;
            this.cmDelete.IsVisible = isVisible;
            this.cmStopPatrol.IsVisible = isVisible;
            this.cmStartPatrolAllCells.IsVisible = isVisible;
            // The single-cell start item is hidden in every case, whatever isVisible is.
            this.cmStartPatrolSingleCell.IsVisible = false;
            // The bind items are the inverse set: they show only in matrix mode, when the editing
            // items are hidden.
            this.cmBindSelectedCells.IsVisible = !isVisible;
            this.cmBindAllCells.IsVisible = !isVisible;
            var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
            // Pause and continue are only updated for a running selected node, and then exactly
            // one of them shows, chosen by IsPausing. For any other selection they keep the
            // visibility from the last time they were set.
            if (viewModel != null && viewModel.IsRunning)
            {
                this.cmPausePatrol.IsVisible = isVisible && viewModel.IsPausing == false;
                this.cmContinuePatrol.IsVisible = isVisible && viewModel.IsPausing;
            }
        }

        /// <summary>
        /// 根据用户选择的树节点的情况，设置右键菜单的可用性
        /// </summary>
        private void SetContextMenuEnable()
        {
            // Each item's enabled state comes from its own check method; most of them combine a
            // permission check with the kind and running state of the selected node.
            this.cmAddNew.IsEnabled = this.cmAddNewEnable();
            this.cmModify.IsEnabled = this.cmModifyEnable();
            this.cmDelete.IsEnabled = this.cmDeleteEnable();
            this.cmPausePatrol.IsEnabled = this.CmPausePatrolEnable();
            this.cmContinuePatrol.IsEnabled = this.CmContinuePatrolEnable();
            this.cmStopPatrol.IsEnabled = this.cmStopPatrolEnable();
            this.cmStartPatrolAllCells.IsEnabled = this.cmStartPatrolAllCellsEnable();
            this.cmStartPatrolSingleCell.IsEnabled = this.cmStartPatrolSingleCellEnable();
            var patrolTreeViewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
            // The bind items are enabled only in matrix mode with a group node selected. Camera
            // nodes, an empty selection and normal mode all disable them.
            if (this.IsMatrixPatrol && patrolTreeViewModel != null && patrolTreeViewModel.CameraType == CameraEnum.CameraGroup)
            {
                this.cmBindSelectedCells.IsEnabled = true;
                this.cmBindAllCells.IsEnabled = true;
            }
            else
            {
                this.cmBindSelectedCells.IsEnabled = false;
                this.cmBindAllCells.IsEnabled = false;
            }
        }


        #region cmAddNew 添加
        /// <summary>
        /// 菜单添加
        /// </summary>
        private void cmAddNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The permission is checked again on click, not only in cmAddNewEnable, and a
                // failure reaches the catch, which logs it and shows the balloon.
                if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                   FunctionalAuthorityCode.REALPLAY_PATROL_ADD))
                {
                    throw new Exception("没有轮巡组新增权限.");
                }
                Patrolgroup pg = new Patrolgroup();
                // The id is a new GUID in "N" format, which is 32 hex digits without hyphens, and
                // the interval of 20 is the default shown in the dialog.
                pg.Id = Guid.NewGuid().ToString("N");
                pg.Patroltimeinterval = 20;
                // The dialog is placed using the screen position of this control's top-left
                // corner.
                System.Windows.Point start = this.PointToScreen(new Point(0, 0));
                var patrolGroupSettingView = new XHPatrolGroupSetting("轮巡组新增", pg, (int)start.X, (int)start.Y);
                if (patrolGroupSettingView.ShowDialog() == true)
                {
                    // The group is saved before the view model is built, so a failure in
                    // AddNewPatrolGroup skips the tree change and goes to the catch.
                    XHPatrolDal.AddNewPatrolGroup(patrolGroupSettingView.PatrolGroup);
                    PatrolGroupViewModel groupModel = new PatrolGroupViewModel();
                    groupModel.GroupInfo = patrolGroupSettingView.PatrolGroup;
                    groupModel.CameraType = CameraEnum.CameraGroup;
                    groupModel.Name = (patrolGroupSettingView.PatrolGroup as Patrolgroup).Patrolname;

                    // The new node is marked selected and added at the root, so the next menu
                    // action targets it.
                    groupModel.IsSelected = true;
                    ((this.DataContext) as PatrolGroupTreeViewModel).PatrolTrees.PatrolTrees.Add(groupModel);
                    this.patrolTree.UpdateLayout();
                    Messenger.Default.Send<string>(String.Format("轮巡组新增成功."), MessengerTokenEnum.InfoMessage);

                    XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013001115", "轮巡组新增成功:轮巡组名为" + groupModel.Name, DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                }
            }
            catch (Exception ex)
            {
                // Any failure, the missing permission included, sends this generic info message,
                // while the balloon shows the exception's own text.
                Messenger.Default.Send<string>(String.Format("轮巡组新增失败."), MessengerTokenEnum.InfoMessage);
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }
        /// <summary>
        /// 添加是否可用判断
        /// </summary>
        private bool cmAddNewEnable()
        {
            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                  FunctionalAuthorityCode.REALPLAY_PATROL_ADD))
            {
                return false;
            }
            // With nothing selected, adding is allowed, and the new group goes to the root anyway.
            var currentPatrol = this.patrolTree.SelectedItem as PatrolGroupViewModel;
            if (currentPatrol == null)
                return true;
            // A non-running group node allows adding; camera nodes and running groups do not.
            if (currentPatrol != null && currentPatrol.CameraType == CameraEnum.CameraGroup)
            {
                if (currentPatrol.IsRunning)
                    return false;
                return true;
            }
            return false;
        }
        #endregion

        #region cmModify 修改
        /// <summary>
        /// 菜单修改
        /// </summary>
        private void cmModify_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Same permission pattern as adding: a failure is thrown into the catch, which
                // reports it.
                if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                   FunctionalAuthorityCode.REALPLAY_PATROL_MODIFY))
                {
                    throw new Exception("没有轮巡组修改权限.");
                }

                // SelectPatrolGroup is null both when nothing is selected and when a camera node
                // is selected, so editing only proceeds on a group node.
                if (this.SelectPatrolGroup == null)
                {
                    XHNotifyIcon.ShowFancyBalloon("请选中需要修改的轮巡组.", "提示");
                    return;
                }
                System.Windows.Point start = this.PointToScreen(new Point(0, 0));
                var patrolGroupSettingView = new XHPatrolGroupSetting("轮巡组修改", this.SelectPatrolGroup, (int)start.X, (int)start.Y);
                // The dialog edits the selected Patrolgroup; only after OK is it saved and copied
                // back into the selected node's GroupInfo and Name.
                if (patrolGroupSettingView.ShowDialog() == true)
                {
                    XHPatrolDal.UpdatePatrolGroup(patrolGroupSettingView.PatrolGroup);
                    // The two property writes on the selected node are bracketed by BeginInit and
                    // EndInit, and UpdateLayout then refreshes the tree.
                    this.patrolTree.BeginInit();
                    (this.patrolTree.SelectedItem as PatrolGroupViewModel).GroupInfo = patrolGroupSettingView.PatrolGroup;
                    (this.patrolTree.SelectedItem as PatrolGroupViewModel).Name = (patrolGroupSettingView.PatrolGroup as Patrolgroup).Patrolname;
                    this.patrolTree.EndInit();
                    this.patrolTree.UpdateLayout();
                    Messenger.Default.Send<string>(String.Format("轮巡组修改成功."), MessengerTokenEnum.InfoMessage);
                    XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013001003", "轮巡组修改成功:轮巡组名修改为" + (patrolGroupSettingView.PatrolGroup as Patrolgroup).Patrolname, DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                }
            }
            catch (Exception ex)
            {
                Messenger.Default.Send<string>(String.Format("轮巡组修改失败."), MessengerTokenEnum.InfoMessage);
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }
        /// <summary>
        /// 修改是否可用判断
        /// </summary>
        private bool cmModifyEnable()
        {
            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                  FunctionalAuthorityCode.REALPLAY_PATROL_MODIFY))
            {
                return false;
            }
            var currentPatrol = this.patrolTree.SelectedItem as PatrolGroupViewModel;
            if (currentPatrol != null && currentPatrol.CameraType == CameraEnum.CameraGroup)
            {
                if (currentPatrol.IsRunning)
                    return false;
                return true;
            }
            return false;
        }
        #endregion

        #region cmDelete 删除
        /// <summary>
        /// 菜单删除
        /// </summary>
        private void cmDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The deletion permission applies to both branches below, groups and cameras
                // alike.
                if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                   FunctionalAuthorityCode.REALPLAY_PATROL_DELETE))
                {
                    throw new Exception("没有轮巡组删除权限.");
                }

                // No return follows the balloon; with nothing selected, SelectPatrolGroup and
                // SelectCamera are both null, so neither branch runs.
                if (this.patrolTree.SelectedItem == null)
                {
                    XHNotifyIcon.ShowFancyBalloon("请选择需要删除的节点.", "提示");
                }
                // A group node deletes the whole group, and a camera node deletes only its link to
                // the group. Each asks for confirmation, and answering No does nothing.
                if (this.SelectPatrolGroup != null && XHMessageBox.Show("是否要删除选中的轮巡组?", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // The group is deleted in storage first and then removed from the tree's root
                    // collection.
                    XHPatrolDal.DeletePatrolGroup(this.SelectPatrolGroup);
                    var selectedGroup = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                    (this.DataContext as PatrolGroupTreeViewModel).PatrolTrees.PatrolTrees.Remove(selectedGroup);
                    this.patrolTree.UpdateLayout();
                    XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013001004", "轮巡组删除成功:轮巡组名为" + selectedGroup.Name, DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                }
                else if (this.SelectCamera != null && XHMessageBox.Show("是否要删除轮巡组关联镜头?", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // The camera's link row is deleted in storage before the tree is changed.
                    XHPatrolDal.DeletePatrolChannelToPatrolGroup(this.SelectCamera);
                    var selectedCamera = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                    (this.DataContext as PatrolGroupTreeViewModel).PatrolTrees.PatrolTrees.Remove(selectedCamera);

                    // The owning group is found by comparing each root node's GroupInfo.Id with
                    // the camera's Patrolgroupid, and the loop stops at the first match.
                    foreach (var item in (this.DataContext as PatrolGroupTreeViewModel).PatrolTrees.PatrolTrees)
                    {
                        if (item.GroupInfo != null && item.GroupInfo.Id == this.SelectCamera.Patrolgroupid)
                        {
                            item.PatrolTrees.Remove(this.patrolTree.SelectedItem as PatrolGroupViewModel);
                            // PatrolGroupCamerasCount is kept equal to the number of camera nodes
                            // in the group, mirroring the increment in AddCameraToGroup.
                            item.PatrolGroupCamerasCount--;
                            break;
                        }
                    }
                    this.patrolTree.UpdateLayout();
                    Messenger.Default.Send<string>(String.Format("轮巡组删除成功."), MessengerTokenEnum.InfoMessage);
                }
            }
            catch (Exception ex)
            {
                Messenger.Default.Send<string>(String.Format("轮巡组删除失败."), MessengerTokenEnum.InfoMessage);
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }
        private bool cmDeleteEnable()
        {
            // Deletion follows the running state of the group concerned: for a group node its own
            // state, and for a camera node the state of its ParentItem.
            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                  FunctionalAuthorityCode.REALPLAY_PATROL_DELETE))
            {
                return false;
            }
            var selectedGroup = this.patrolTree.SelectedItem as PatrolGroupViewModel;
            if (selectedGroup != null && selectedGroup.CameraType == CameraEnum.CameraGroup)
            {
                if (selectedGroup.IsRunning)
                    return false;
                return true;
            }
            if (selectedGroup != null && selectedGroup.CameraType != CameraEnum.CameraGroup)
            {
                // A camera node without a ParentItem can always be deleted; one whose parent group
                // is running cannot.
                if (selectedGroup.ParentItem != null && selectedGroup.ParentItem.IsRunning)
                    return false;

                return true;
            }
            return false;
        }

        #endregion

        #region cmStartPatrolSingleCell 单屏轮巡
        /// <summary>
        /// 菜单开始单屏轮巡
        /// </summary>
        private void cmStartPatrolSingleCell_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This permission check throws outside any try block in this handler.
            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
               FunctionalAuthorityCode.REALPLAY_PATROL_SINGLERUN))
            {
                throw new Exception("没有轮巡组单屏轮巡权限.");
            }
            // DoPatrolGroupStart does the rest of the checks and sends the start message with the
            // SingleCell run type.
            this.DoPatrolGroupStart(PatrolGroupRunTypeEnum.SingleCell);
        }

        /// <summary>
        /// 开始单屏轮巡是否可用判断
        /// </summary>
        private bool cmStartPatrolSingleCellEnable()
        {
            // Starting needs the permission, a group node, since SelectPatrolGroup is null
            // otherwise, and that group not already running.
            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
              FunctionalAuthorityCode.REALPLAY_PATROL_SINGLERUN))
            {
                return false;
            }
            if (this.SelectPatrolGroup == null)
                return false;
            // The cast cannot yield null here, because SelectPatrolGroup just confirmed that the
            // selected item is a group PatrolGroupViewModel.
            if ((this.patrolTree.SelectedItem as PatrolGroupViewModel).IsRunning)
                return false;
            return true;
        }
        #endregion

        #region cmStartPatrolAllCells 多屏轮巡
        /// <summary>
        /// 菜单开始多屏轮巡
        /// </summary>
        private void cmStartPatrolAllCells_ItemClick(object sender, ItemClickEventArgs e)
        {
            // As in the single-cell handler, the permission check throws outside a try.
            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
              FunctionalAuthorityCode.REALPLAY_PATROL_MUTIRUN))
            {
                throw new Exception("没有轮巡组多屏轮巡权限.");
            }

            // Same start path as single-cell, but with the AllCells run type.
            this.DoPatrolGroupStart(PatrolGroupRunTypeEnum.AllCells);
        }

        /// <summary>
        /// 开始多屏轮巡是否可用判断
        /// </summary>
        private bool cmStartPatrolAllCellsEnable()
        {
            // Same rules as cmStartPatrolSingleCellEnable, but checked against the multi-cell
            // permission.
            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
              FunctionalAuthorityCode.REALPLAY_PATROL_MUTIRUN))
            {
                return false;
            }
            if (this.SelectPatrolGroup == null)
                return false;
            if ((this.patrolTree.SelectedItem as PatrolGroupViewModel).IsRunning)
                return false;
            return true;
        }
        #endregion

        #region cmStopPatrol 结束
        /// <summary>
        /// 菜单结束轮巡
        /// </summary>
        private void cmStopPatrol_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A missing permission turns into an info message through the catch below.
                if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
               FunctionalAuthorityCode.REALPLAY_PATROL_STOP))
                {
                    throw new Exception("没有轮巡组停止轮巡权限.");
                }
                // The handler only sends StopPatrolGroup for a running node; the receivers do the
                // actual stop.
                var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                if (viewModel != null && viewModel.IsRunning)
                    Messenger.Default.Send<PatrolGroupViewModel>(viewModel, MessengerTokenEnum.StopPatrolGroup);
            }
            catch (Exception ex)
            {
                Messenger.Default.Send<string>(String.Format("轮巡组结束失败:{0}.", ex.Message), MessengerTokenEnum.InfoMessage);
            }
        }

        private bool cmStopPatrolEnable()
        {
            // Stop needs the permission plus a running group node; camera nodes inside a running
            // group do not enable it.
            if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                FunctionalAuthorityCode.REALPLAY_PATROL_STOP))
            {
                return false;
            }

            // Checking CameraType keeps the stop item disabled when a camera node is selected.
            var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
            if (viewModel != null && viewModel.IsRunning && viewModel.CameraType == CameraEnum.CameraGroup)
                return true;
            return false;
        }
        #endregion

        #region cmPausePatrol 暂停轮巡
        private void CmPausePatrol_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Pause has no permission check; it acts only on a running node.
                var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                if (viewModel != null && viewModel.IsRunning)
                {
                    // IsPausing is set before the message goes out, so receivers and the next
                    // SetContextMenuVisible see the paused state.
                    viewModel.IsPausing = true;
                    Messenger.Default.Send<PatrolGroupViewModel>(viewModel, MessengerTokenEnum.PausePatrolGroup);
                    // The menu items are swapped at once so the open menu matches the new state
                    // without waiting for the next opening.
                    this.cmPausePatrol.IsVisible = false;
                    this.cmContinuePatrol.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                Messenger.Default.Send<string>(String.Format("轮巡组暂停失败:{0}.", ex.Message), MessengerTokenEnum.InfoMessage);
            }
        }

        private bool CmPausePatrolEnable()
        {
            // Pause and continue share the same enable rule: a running group node. Which of the
            // two shows is decided by visibility, not by enablement.
            var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
            if (viewModel != null && viewModel.IsRunning && viewModel.CameraType == CameraEnum.CameraGroup)
                return true;
            return false;
        }
        #endregion

        #region cmContinuePatrol 继续轮巡
        private void CmContinuePatrol_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Mirror of the pause handler: it clears IsPausing, sends ContinuePatrolGroup and
                // swaps the two items back.
                var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                if (viewModel != null && viewModel.IsRunning)
                {
                    // Clearing the flag before sending keeps the view model and the receivers in
                    // agreement.
                    viewModel.IsPausing = false;
                    Messenger.Default.Send<PatrolGroupViewModel>(viewModel, MessengerTokenEnum.ContinuePatrolGroup);
                    this.cmPausePatrol.IsVisible = true;
                    this.cmContinuePatrol.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                Messenger.Default.Send<string>(String.Format("轮巡组继续失败:{0}.", ex.Message), MessengerTokenEnum.InfoMessage);
            }
        }

        private bool CmContinuePatrolEnable()
        {
            // Same check as CmPausePatrolEnable, so both items are enabled together whenever a
            // running group is selected.
            var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
            if (viewModel != null && viewModel.IsRunning && viewModel.CameraType == CameraEnum.CameraGroup)
                return true;
            return false;
        }
        #endregion

        #region cmBindSelectedCells 将当前窗格设置为矩阵窗格的轮巡组
        /// <summary>
        /// 将当前窗格设置为矩阵窗格的轮巡组
        /// </summary>
        private void cmBindSelectedCells_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The pair's key tells this item (1) apart from cmBindAllCells (0) for the
                // PlayMatrixPatrol receiver; nothing is sent when the selection is not a group.
                if (this.SelectPatrolGroup != null)
                    Messenger.Default.Send(new KeyValuePair<int, Patrolgroup>(1, this.SelectPatrolGroup), MessengerTokenEnum.PlayMatrixPatrol);
            }
            catch (Exception ex)
            {
                Messenger.Default.Send<string>(String.Format("轮巡组结束失败:{0}.", ex.Message), MessengerTokenEnum.InfoMessage);
            }
        }

        private bool cmBindSelectedCellsEnable()
        {
            return false;
        }
        #endregion

        #region cmBindAllCells 将软件窗格设置为矩阵窗格的轮巡组
        /// <summary>
        /// 将软件窗格设置为矩阵窗格的轮巡组
        /// </summary>
        private void cmBindAllCells_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Same message as the selected-cells item, but with key 0.
                if (this.SelectPatrolGroup != null)
                    Messenger.Default.Send(new KeyValuePair<int, Patrolgroup>(0, this.SelectPatrolGroup), MessengerTokenEnum.PlayMatrixPatrol);
            }
            catch (Exception ex)
            {
                Messenger.Default.Send<string>(String.Format("轮巡组结束失败:{0}.", ex.Message), MessengerTokenEnum.InfoMessage);
            }
        }

        private bool cmBindAllCellsEnable()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// 弹出菜单处理。
        /// </summary>
        private void PopupMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enablement is recomputed each time the popup opens, so it reflects the current
            // selection, permissions and running state.
            this.SetContextMenuEnable();
            // Visibility is set after enablement; in matrix mode the editing and playback items
            // are hidden and the bind items are shown.
            this.SetContextMenuVisible(!IsMatrixPatrol);
        }

        #endregion
        /// <summary>
        /// 后去当前选中的轮巡组。
        /// </summary>
        protected Patrolgroup SelectPatrolGroup
        {
            get
            {
                // Returns the group entity only for a group node; camera nodes and an empty
                // selection give null, which many handlers use as their guard.
                var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                if (viewModel != null && viewModel.CameraType == CameraEnum.CameraGroup)
                {
                    return viewModel.GroupInfo as Patrolgroup;
                }
                return null;
            }
        }

        /// <summary>
        /// 获得当前选中的镜头。
        /// </summary>
        protected Channeltopatrolgroup SelectCamera
        {
            get
            {
                // The counterpart of SelectPatrolGroup: it returns the camera link only for
                // non-group nodes and null for groups or no selection.
                var viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                if (viewModel != null && viewModel.CameraType != CameraEnum.CameraGroup)
                {
                    return viewModel.CameraInfo as Channeltopatrolgroup;
                }
                return null;
            }
        }

        #region Drag&Drop

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            // Selecting the TreeViewItem under the right-click makes the context menu act on the
            // clicked node, because every menu check reads SelectedItem.
            base.OnPreviewMouseRightButtonDown(e);
            TreeViewItem treeViewItem = XHControlHelper.VisualUpwardSearchParent<TreeViewItem>(e.OriginalSource as DependencyObject);
            if (treeViewItem != null)
            {
                treeViewItem.IsSelected = true;
            }
        }

        protected override void OnDrop(DragEventArgs e)
        {
            try
            {
                // Dropping adds cameras and may create a group, so the add permission guards the
                // whole drop.
                if (!FunctionalAuthorityDal.CheckFunctionOperate(XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
                     FunctionalAuthorityCode.REALPLAY_PATROL_ADD))
                {
                    throw new Exception("没有轮巡组新增权限.");
                }

                // The drop target is the selected node, which OnDragOver keeps set to the node
                // under the cursor. A camera node is replaced by its ParentItem, so dropping on a
                // camera adds to that camera's group.
                var selectGroupModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                if (selectGroupModel != null && selectGroupModel.CameraType != CameraEnum.CameraGroup)
                {
                    selectGroupModel = selectGroupModel.ParentItem;
                }
                // Running groups cannot be changed, so the drop ends with a balloon and nothing is
                // saved.
                if (selectGroupModel != null && selectGroupModel.IsRunning)
                {
                    XHNotifyIcon.ShowFancyBalloon("该轮巡组正在轮巡，不允许更改.", "提示");
                    return;
                }


                // The payload is read both as a single camera and as a camera group; the single
                // camera takes precedence if both are present.
                var cameraInfo = e.Data.GetData(typeof(Channelinfo)) as Channelinfo;

                var cameragroupInfo = e.Data.GetData(typeof(Channelgroupinfo)) as Channelgroupinfo;

                if (cameraInfo != null)
                {
                    // A single camera is only added when a group is resolved. Dropped onto empty
                    // space it is ignored, unlike a camera group, which creates a new group there.
                    if (selectGroupModel != null)
                    {
                        // The camera link is saved first, then a child node is added to the group
                        // in the tree.
                        Channeltopatrolgroup tp = Channeltopatrolgroup.ConvertChannel(cameraInfo, selectGroupModel.GroupInfo.Id);
                        var strGroupId = selectGroupModel.GroupInfo.Id;
                        tp.Patrolgroupid = strGroupId;
                        XHPatrolDal.AddChannelToPatrolGroup(tp);
                        this.AddCameraToGroup(selectGroupModel, tp);
                    }
                }
                else if (cameragroupInfo != null)
                {
                    // The camera group is flattened recursively, and duplicates as judged by
                    // ChannelInfoEqualCompare are removed.
                    var lstChannelInfos = this.GetChannelinfos(cameragroupInfo);
                    var lstCameras = lstChannelInfos.Distinct(new ChannelInfoEqualCompare()).ToList();
                    // An empty camera group, counted after flattening and removing duplicates, is
                    // reported and nothing is created.
                    if (lstCameras.Count < 1)
                    {
                        Messenger.Default.Send<string>("镜头组下没有镜头信息，请检查.", MessengerTokenEnum.InfoMessage);
                        return;
                    }
                    // With no target group, a new group is created and named after the dropped
                    // camera group.
                    if (selectGroupModel == null)
                    {
                        Patrolgroup pg = new Patrolgroup();
                      
                        pg.Id = Guid.NewGuid().ToString("N");
                        pg.Patroltimeinterval = 20;
                        string cameragroupInfoname = cameragroupInfo.Groupname;
                        // The name is cut before the last '(', for example "Lobby(12)" gives
                        // "Lobby" and "A(b)(c)" gives "A(b)"; names without '(' are used as they
                        // are.
                        if (cameragroupInfoname.Contains("("))
                        {
                            cameragroupInfoname = cameragroupInfoname.Substring(0, cameragroupInfoname.LastIndexOf('('));
                           
                        }
                        pg.Patrolname = cameragroupInfoname;
                        XHPatrolDal.AddNewPatrolGroup(pg);
                        PatrolGroupViewModel groupModel = new PatrolGroupViewModel();
                        groupModel.GroupInfo = pg;
                        groupModel.CameraType = CameraEnum.CameraGroup;
                        groupModel.Name = (pg as Patrolgroup).Patrolname;

                        groupModel.IsSelected = true;
                        // The cameras are added to the new group before it is attached to the root
                        // collection.
                        this.AddGroupCameras(groupModel, lstCameras);
                        (this.DataContext as PatrolGroupTreeViewModel).PatrolTrees.PatrolTrees.Add(groupModel);
                    }
                    else
                    {
                        // For an existing group, cameras whose Channelname already appears among
                        // its child nodes are skipped, so dropping the same camera group twice
                        // adds only the new ones.
                        var patrolCameras = lstCameras.Where(camera => !selectGroupModel.PatrolTrees.Any(patroltree => camera.Channelname == patroltree.CameraInfo.Channelname)).ToList();

                        this.AddGroupCameras(selectGroupModel, patrolCameras);
                    }
                    // The success message is sent for the camera-group branch only; the
                    // single-camera branch sends none.
                    this.patrolTree.UpdateLayout();
                    Messenger.Default.Send<string>(String.Format("轮巡组新增成功."), MessengerTokenEnum.InfoMessage);
                }
                // Marking the event handled, as every path that reaches this line does, keeps the
                // drop from being processed again further up the tree.
                e.Handled = true;
                base.OnDrop(e);
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }

        private IList<Channelinfo> GetChannelinfos(Channelgroupinfo group)
        {
            // The result is never null: a null group gives an empty list.
            List<Channelinfo> channelinfos = new List<Channelinfo>();
            if (group == null)
                return channelinfos;
            // Each group's own cameras come before those of its nested groups, depth-first; a
            // group with cameras A and B and a subgroup holding C gives A, B, C.
            if (group.CameraInfos != null)
            {
                channelinfos.AddRange(group.CameraInfos);
            }
            if (group.GroupInfos != null)
            {
                group.GroupInfos.ForEach(innerGroup =>
                {
                    channelinfos.AddRange(GetChannelinfos(innerGroup));
                });
            }

            return channelinfos;
        }

        private void AddCameraToGroup(PatrolGroupViewModel group, Channeltopatrolgroup camera)
        {
            // Builds one camera child node; its ParentItem link is what delete-enable and the drop
            // handler use to find the owning group.
            PatrolGroupViewModel patrolCamViewModel = new PatrolGroupViewModel();
            patrolCamViewModel.CameraInfo = camera;
            patrolCamViewModel.Name = camera.Channelname;
            patrolCamViewModel.ParentItem = group;
            group.PatrolTrees.Add(patrolCamViewModel);
            // The group's camera count rises with each child added here, matching the decrement
            // done on camera deletion.
            group.PatrolGroupCamerasCount++;
            // Each added camera is selected in turn, so after a batch the last one added stays
            // selected.
            patrolCamViewModel.IsSelected = true;
        }
        private void AddGroupCameras(PatrolGroupViewModel group, List<Channelinfo> lstCameras)
        {
            // Nothing happens for a missing group, a group without a child collection, or an empty
            // camera list, so no empty batch reaches the data layer.
            if (group == null || group.PatrolTrees == null)
                return;
            if (lstCameras == null || lstCameras.Count < 1)
                return;
            List<Channeltopatrolgroup> lstPatrol = new List<Channeltopatrolgroup>();
            foreach (var item in lstCameras)
            {
                // Conversions that return null are left out of both the saved batch and the tree.
                Channeltopatrolgroup tp = Channeltopatrolgroup.ConvertChannel(item, group.GroupInfo.Id);
                if (tp != null)
                {
                    tp.Patrolgroupid = group.GroupInfo.Id;
                    lstPatrol.Add(tp);
                }
            }

            // All links are saved in one call before any tree node is added; if saving fails, the
            // tree is left unchanged and the exception goes to OnDrop's catch.
            XHPatrolDal.AddChannelListToPatrolGroup(lstPatrol);
            foreach (Channeltopatrolgroup camera in lstPatrol)
            {
                this.AddCameraToGroup(group, camera);
            }
        }
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            // Every drag entering the control is offered as a copy, whatever the payload.
            e.Effects = DragDropEffects.Copy;
            e.Handled = true;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            try
            {
                base.OnDragOver(e);
                // The copy effect is set again on every move, because the base handler may change
                // it.
                e.Effects = DragDropEffects.Copy;
                Point cursorPoint = e.GetPosition(this);
                double actualHeight = this.ActualHeight;
                Point screenPoint = this.PointToScreen(cursorPoint);

                // The tree's inner ScrollViewer is reached through the automation peer's Scroll
                // pattern.
                TreeViewAutomationPeer autoPeer = new TreeViewAutomationPeer(this.patrolTree);
                var scrollInfo = autoPeer.GetPattern(PatternInterface.Scroll) as ScrollViewerAutomationPeer;

                ScrollViewer sv = scrollInfo.Owner as ScrollViewer;
                if (sv != null)
                {
                    // Scrolls 3 units per DragOver event while the cursor is inside the edge band.
                    // With ActualHeight 300, Y 285 gives 285 + 20 > 300 and scrolls down, and Y 10
                    // < 20 scrolls up.
                    if (cursorPoint.Y + scrollRegion > this.ActualHeight)
                    {
                        sv.ScrollToVerticalOffset(sv.VerticalOffset + 3);
                    }
                    else if (cursorPoint.Y < scrollRegion)
                    {
                        sv.ScrollToVerticalOffset(sv.VerticalOffset - 3);
                    }
                }

                // Reset on every move, and set again only when the cursor is over a node.
                this.currentOverGroupModel = null;
                var hitItem = e.Source as TreeViewItem;
                Console.WriteLine(hitItem == null ? "Null" : hitItem.Header);
                if (hitItem == null)
                {
                    // When the event source is not a TreeViewItem, the item is found by walking up
                    // the visual tree from the element that was hit.
                    hitItem = XHControlHelper.VisualUpwardSearchParent<TreeViewItem>(e.OriginalSource as DependencyObject);
                }
                if (hitItem != null)
                {
                    this.currentOverGroupModel = hitItem.DataContext as PatrolGroupViewModel;
                    // Groups with children expand while hovered, so their cameras become visible
                    // and reachable as targets.
                    if (hitItem.HasItems == true)
                    {
                        hitItem.IsExpanded = true;
                    }
                    // Selecting the hovered node is what makes it the drop target, since OnDrop
                    // reads SelectedItem.
                    hitItem.IsSelected = true;
                }
                else
                {
                    // Over empty space the selection is cleared, so a camera group dropped there
                    // creates a new group and a single camera is ignored.
                    if (this.patrolTree.SelectedItem != null)
                    {
                        var selectedItem = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                        if (selectedItem != null)
                            selectedItem.IsSelected = false;
                    }
                }
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            try
            {
                base.OnDragLeave(e);
                // The effect is briefly None and ends as Copy at the bottom of the handler, so the
                // drag stays accepted.
                e.Effects = DragDropEffects.None;
                var hitItem = e.Source as TreeViewItem;
                if (hitItem == null)
                {
                    hitItem = XHControlHelper.VisualUpwardSearchParent<TreeViewItem>(e.OriginalSource as DependencyObject);
                }
                if (hitItem != null)
                {
                    PatrolGroupViewModel groupModel = hitItem.DataContext as PatrolGroupViewModel;
                    // A camera node is replaced by its owning group, so the hover tracking always
                    // compares groups.
                    if (groupModel != null && groupModel.CameraType != CameraEnum.CameraGroup)
                    {
                        groupModel = groupModel.ParentItem;
                    }
                    // The first group seen is only recorded; later, a different group id collapses
                    // the previous group and becomes the new one.
                    if (this.lastOverGroupModel == null)
                    {
                        this.lastOverGroupModel = groupModel;
                    }
                    else if (groupModel != null && groupModel.GroupInfo.Id != this.lastOverGroupModel.GroupInfo.Id)
                    {
                        this.lastOverGroupModel.IsExpanded = false;
                        this.lastOverGroupModel = groupModel;
                    }
                }
                else if (this.lastOverGroupModel != null)
                {
                    // Leaving to a spot with no node collapses the last hovered group and clears
                    // the tracking.
                    this.lastOverGroupModel.IsExpanded = false;
                    this.lastOverGroupModel = null;
                }
                e.Effects = DragDropEffects.Copy;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }

        #endregion

        /// <summary>
        /// 执行轮巡组的启动操作
        /// </summary>
        /// <param name="runType"></param>
        private void DoPatrolGroupStart(PatrolGroupRunTypeEnum runType)
        {
            try
            {
                // The overload dialog runs first; if the user cancels there, nothing is started.
                if(XHOverloadMessageBoxService.ShowOverLoadMessageAndCancel())
                {
                    return;
                }
                PatrolGroupViewModel viewModel = this.patrolTree.SelectedItem as PatrolGroupViewModel;
                // Only group nodes can start; camera nodes and an empty selection fall through and
                // nothing happens.
                if (viewModel != null && viewModel.CameraType == CameraEnum.CameraGroup)
                {
                    // Children are loaded when the list is missing or still holds only the
                    // "正在加载请稍等……" placeholder node as its first item.
                    if (viewModel.PatrolTrees == null || (viewModel.PatrolTrees.Count > 0 && viewModel.PatrolTrees[0].Name == "正在加载请稍等……"))
                    {
                        viewModel.LoadPatrols();
                    }
                    // The group is expanded even if it turns out to have no cameras.
                    viewModel.IsExpanded = true;
                    // A group with no cameras is never started, and no start message is sent for
                    // it.
                    if (viewModel.PatrolTrees != null && viewModel.PatrolTrees.Count > 0)
                    {
                        // RunType is set before the start message, so receivers know whether to
                        // patrol one cell or all cells.
                        viewModel.RunType = runType;
                        
                        // The start is written to the operation log with the group name and the
                        // number of child nodes.
                        LoggerDal.WriteLog("启动轮巡组轮巡: " + viewModel.Name + ";轮巡组镜头数:" + viewModel.PatrolTrees.Count
                        ,
        XHBase.CurrentUser.GetUserModule(1L)?.ModuleId,
        FunctionalAuthorityCode.REALPLAY_PATROL,
        viewModel.GroupInfo?.Id, viewModel.Name, OperationType.Query);
                        Messenger.Default.Send<PatrolGroupViewModel>(viewModel, MessengerTokenEnum.StartPatrolGroup);
                    }
                }
            }
            catch (Exception ex)
            {
                Messenger.Default.Send<string>(String.Format("轮巡组启动失败:{0}.", ex.Message), MessengerTokenEnum.InfoMessage);
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }
    }
}
