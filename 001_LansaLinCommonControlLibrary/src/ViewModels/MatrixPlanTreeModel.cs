/*
 * Backs one node of the matrix plan tree; ItemType decides whether the node is a plan, a plan
 * group or a screen (TV wall), and which of EntityModel, MatrixPlanInfoViewModel and WallViewModel
 * it carries. Inline rename works by the text commands copying trimmed text into EditValue, then
 * Return or focus loss calling ReNamePlan, which saves the plan entity through XHScreenPlanDal
 * before updating Name. Drag commands expand or collapse nodes and select the plan under the
 * cursor. Double clicks either lock or unlock a screen through LansaLinGBServerContext, or start a
 * plan after checking the wall's other plans. These flows share state through the
 * MatrixPlanTreeViewModel.Instance singleton (SelectedPlan, IsEnabledPlan, StartPlan,
 * PlanTreeItems).
 */
using DevExpress.Mvvm;
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LansaLin.BaseControlLibrary.Model.Canvases;
using LansaLin.BaseControlLibrary.Types;
using LansaLin.Canvases.CanvasMarking;
using LansaLin.Commons;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.CustomController;
using LansaLin.CommonControlLibrary.Helpers;
using LansaLin.CommonControlLibrary.Utils;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.GB.Commons;
using LansaLin.GB.ServerContext;
using LansaLin.Models;
using LansaLin.Models.Entities;
using DevExpress.Xpf.Core;
using Proxy = System.Tuple<string, string, int, int, int>;
using System.Threading;
using LansaLin.BaseControlLibrary.Controls;
using LansaLin.BaseControlLibrary.Helper;
using LansaLin.XHLog;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class MatrixPlanTreeModel : ViewModelBase
    {
        public MatrixPlanTreeModel()
        {
        }

        public string Id
        {
            get { return GetProperty(() => Id); }
            set { SetProperty(() => Id, value); }
        }

        public string ParentId
        {
            get { return GetProperty(() => ParentId); }
            set { SetProperty(() => ParentId, value); }
        }

        public string Code
        {
            get { return GetProperty(() => Code); }
            set { SetProperty(() => Code, value); }
        }

        public string Name
        {
            get { return GetProperty(() => Name); }
            set {
                RoutedValueChangedEventArgs<string> args = new RoutedValueChangedEventArgs<string>(Name, value);
                SetProperty(() => Name, value);
            }
        }

        public CameraEnum CameraType
        {
            get { return GetProperty(() => CameraType); }
            set { SetProperty(() => CameraType, value); }
        }

        public int ConstcategoryId
        {
            get { return GetProperty(() => ConstcategoryId); }
            set { SetProperty(() => ConstcategoryId, value); }
        }

        public bool IsExpanded
        {
            get { return GetProperty(() => IsExpanded); }
            set { SetProperty(() => IsExpanded, value); }
        }

        /// <summary>
        /// Permission flags for the node. LockAndUnlockWall only acts when the second character is
        /// "1": "11" passes and "10" is refused. A null value is also refused, because the
        /// null-conditional call yields null and null is not equal to "1".
        /// </summary>
        public string Authority { get; set; }

        public MatrixPlanTreeModel DefualtSubPlanModel { get; set; }


        public bool IsVisible
        {
            get { return GetProperty(() => IsVisible); }
            set { SetProperty(() => IsVisible, value); }
        }

        /// <summary>
        /// Only acts on a real rename: an empty old value or an unchanged value is ignored. For a
        /// plan node, the new name is written to the XHPlanManage entity and saved. Edit state is
        /// cleared even when EntityModel is not a plan entity.
        /// </summary>
        void OnNameChanged(RoutedValueChangedEventArgs<string> e)
        {
            //在树形图节点编辑状态下，Name发生了变化，并且不是null字符串值
            if (!string.IsNullOrEmpty(e.OldValue) && e.OldValue!= e.NewValue)
            {
                System.Console.WriteLine("重命名");
                XHPlanManage m =  this.EntityModel as XHPlanManage;
                if (m!=null)
                {
                    m.Planname = e.NewValue;
                    XHScreenPlanDal.UpdatePrePlan(m);
                }
                IsEditState = false; 
            }
        }

        #region 属性
        /// <summary>
        /// 类型，预案或者摄像头
        /// </summary>
        public MatrixPlanTreeType ItemType
        {
            get { return GetProperty(() => ItemType); }
            set { SetProperty(() => ItemType, value); }
        }

        /// <summary>
        /// 类型为摄像头的话，就是对应的电视墙
        /// </summary>
        public XHScreenInfo ParentScreen
        {
            get { return GetProperty(() => ParentScreen); }
            set { SetProperty(() => ParentScreen, value); }
        }

        /// <summary>
        /// 类型为摄像头的话，对应的XHWallCameraModel
        /// 类型为预案的话，对应一个XHPlanManage实体
        /// </summary>
        public object EntityModel
        {
            get { return GetProperty(() => EntityModel); }
            set { SetProperty(() => EntityModel, value); }
        }

        /// <summary>
        /// 类型为预案的话，才有
        /// </summary>
        public MatrixPlanInfoViewModel MatrixPlanInfoViewModel
        {
            get { return GetProperty(() => MatrixPlanInfoViewModel); }
            set { SetProperty(() => MatrixPlanInfoViewModel, value); }
        }


        /// <summary>
        /// 类型为电视墙的话，才有
        /// </summary>
        public MatrixWallViewModel WallViewModel
        {
            get { return GetProperty(() => WallViewModel); }
            set { SetProperty(() => WallViewModel, value); }
        }


        public bool IsEditState
        {
            get { return GetProperty(() => IsEditState); }
            set { SetProperty(() => IsEditState, value); }
        }
        /// <summary>
        /// 当前前节点在父节点孩子中索引
        /// </summary>
        public int SortIndex
        {
            get { return GetProperty(() => SortIndex); }
            set { SetProperty(() => SortIndex, value); }
        }

        /// <summary>
        /// Switched between Editor and ReadOnly by the rename commands. The focus-loss command only
        /// commits while the mode is still Editor.
        /// </summary>
        public ItemEditorMode EditorMode
        {
            get { return GetProperty(() => EditorMode); }
            set { SetProperty(() => EditorMode, value); }
        }

        /// <summary>
        /// Holds the text being typed, trimmed by the commands. It reaches Name only through
        /// ReNamePlan, so Name keeps the old value until the edit is committed.
        /// </summary>
        public string EditValue
        {
            get { return GetProperty(() => EditValue); }
            set { SetProperty(() => EditValue, value); }
        }

        public bool HasBindObj
        {
            get { return GetProperty(() => HasBindObj); }
            set { SetProperty(() => HasBindObj, value); }
        }
        #endregion

        #region 命令

        DelegateCommand<KeyEventArgs> _previewKeyDownCmd;
        public DelegateCommand<KeyEventArgs> PreviewKeyDownCmd
        {
            get
            {
                return _previewKeyDownCmd ?? (_previewKeyDownCmd = new DelegateCommand<KeyEventArgs>(e =>
                {
                    // Only Return commits. The box's trimmed text is copied into EditValue first,
                    // so the commit uses what is visible even if no text change event preceded the
                    // key.
                    if (e.Key == Key.Return)
                    {
                        var textbox = e.Source as TextBox;

                        if (textbox != null && textbox.Text.Trim() != EditValue)
                        {
                            EditValue = textbox.Text.Trim();
                        }

                        // Runs even when the text equals the current name, so the plan entity is
                        // saved again. The mode then becomes ReadOnly even if ReNamePlan rejected
                        // a blank name.
                        ReNamePlan();

                        EditorMode = ItemEditorMode.ReadOnly;
                    }
                }));
            }
        }

        DelegateCommand<TextChangedEventArgs> _textChangedCmd;
        public DelegateCommand<TextChangedEventArgs> TextChangedCmd
        {
            get
            {
                return _textChangedCmd ?? (_textChangedCmd = new DelegateCommand<TextChangedEventArgs>(e =>
                {
                    // Mirrors every change of the edit box into EditValue, trimmed, and scrolls
                    // the box into view while typing.
                    var textbox = e.Source as TextBox;
                    textbox.BringIntoView();
                    if (textbox != null && textbox.Text.Trim() != EditValue)
                    {
                        EditValue = textbox.Text.Trim();
                    }
                }));
            }
        }

        /// <summary>
        /// TextBox编辑状态下，当TextBox失去焦点的时候，
        /// 提交预案名称的修改（进入到预案的只读状态）
        /// </summary>
        DelegateCommand<DependencyPropertyChangedEventArgs> _isKeyboardFocusWithinChangedCmd;
        public DelegateCommand<DependencyPropertyChangedEventArgs> IsKeyboardFocusWithinChangedCmd
        {
            get
            {
                return _isKeyboardFocusWithinChangedCmd ?? (_isKeyboardFocusWithinChangedCmd = new DelegateCommand<DependencyPropertyChangedEventArgs>(e =>
                {
                    // Commits only when focus leaves (NewValue false). The check for Editor mode
                    // keeps a focus loss that follows a Return, which already set ReadOnly, from
                    // renaming a second time.
                    if (!(bool)e.NewValue)
                    {
                        if(EditValue != Name && EditorMode == ItemEditorMode.Editor)
                        {
                            ReNamePlan();
                            EditorMode = ItemEditorMode.ReadOnly;
                        }
                    }
                }));
            }
        }

        DelegateCommand<DragEventArgs> _cameraDragOverCmd;
        public DelegateCommand<DragEventArgs> CameraDragOverCmd => _cameraDragOverCmd ?? (
            _cameraDragOverCmd = new DelegateCommand<DragEventArgs>(e =>
            {
                // Dragging over a plan node makes it the shared SelectedPlan, so the drop target
                // is known to the tree view model.
                if (ItemType == MatrixPlanTreeType.Plan)
                {
                    MatrixPlanTreeViewModel.Instance.SelectedPlan = this;
                }

                Channelinfo currentCamera = (Channelinfo)e.Data.GetData(typeof(Channelinfo));
            }));

        DelegateCommand<DragEventArgs> _cameraDragLeaveCmd;
        public DelegateCommand<DragEventArgs> CameraDragLeaveCmd => _cameraDragLeaveCmd ?? (
            _cameraDragLeaveCmd = new DelegateCommand<DragEventArgs>(e =>
            {
                // Only plan nodes collapse on drag leave. Screen and group nodes opened by drag
                // enter stay open.
                if (ItemType == MatrixPlanTreeType.Plan)
                {
                    IsExpanded = false;
                }
            }));

        DelegateCommand<DragEventArgs> _cameraDragEnterCmd;
        private const float scrollRegion = 20f;
        public DelegateCommand<DragEventArgs> CameraDragEnterCmd => _cameraDragEnterCmd ?? (
            _cameraDragEnterCmd = new DelegateCommand<DragEventArgs>(e =>
            {
                // Opens collapsed screen, plan and plan group nodes while something is dragged
                // onto them, so their children become visible as targets.
                if (IsExpanded == false)
                {
                    if (ItemType == MatrixPlanTreeType.Screen || ItemType == MatrixPlanTreeType.Plan || ItemType == MatrixPlanTreeType.PlanGroup)
                    {
                        IsExpanded = true;
                    }
                }
            }));

        /// <summary>
        /// 上下墙按钮点击
        /// </summary>
        AsyncCommand _lockAndUnlockWallAsyncCmd;
        /// <summary>
        /// Runs the lock toggle on a background task. The command can execute only for Screen
        /// nodes.
        /// </summary>
        public AsyncCommand LockAndUnlockWallAsyncCmd => _lockAndUnlockWallAsyncCmd ?? (
            _lockAndUnlockWallAsyncCmd = new AsyncCommand(() => Task.Factory.StartNew(() =>
            {
                LockAndUnlockWall();
            }), () => ItemType == MatrixPlanTreeType.Screen));

        /// <summary>
        /// 鼠标点击树形结点，双击的时候执行上下墙
        /// </summary>
        AsyncCommand<MouseButtonEventArgs> _treeNodeMouseLeftButtonUpCmd;
        public AsyncCommand<MouseButtonEventArgs> TreeNodeMouseLeftButtonUpCmd => _treeNodeMouseLeftButtonUpCmd ?? (
           _treeNodeMouseLeftButtonUpCmd = new AsyncCommand<MouseButtonEventArgs>((p) =>
           {
               return Task.Factory.StartNew(() =>
               {
                   // Any click count of two or more counts as a double click here.
                   // LockAndUnlockWall checks Authority before ItemType, so a non-screen node
                   // without permission still shows the permission balloon.
                   if (p.ClickCount >= 2)
                   {
                       LockAndUnlockWall();
                   }
               });
           }, (p) => true));

        /// <summary>
        /// 鼠标点击树形结点，双击的时候执行预案到墙
        /// </summary>
        AsyncCommand<MouseButtonEventArgs> _startOnScreenCmd;
        public AsyncCommand<MouseButtonEventArgs> StartOnScreenCmd => _startOnScreenCmd ?? (
           _startOnScreenCmd = new AsyncCommand<MouseButtonEventArgs>((e) =>
           {
               return Task.Factory.StartNew(() =>
               {
                   // Requires exactly two clicks, unlike the two-or-more rule of the lock command.
                   // A third click in the same sequence does not start the plan again.
                   if (e.ClickCount != 2)
                   {
                       return;
                   }

                   if (this.ItemType == MatrixPlanTreeType.Plan)
                   {
                       // Polls every 100 ms on the background task until the plan info reports
                       // either loaded or load failed. On failure it returns without any message.
                       while (!this.MatrixPlanInfoViewModel.IsLoaded)
                       {
                           if (this.MatrixPlanInfoViewModel.IsLoadFailed)
                           {
                               return;
                           }

                           Thread.Sleep(100);
                       }

                       // The tree view model is asked for a plan on this node's wall that is still
                       // stopping, then for one that is still starting. Either one blocks the
                       // start with a balloon naming that plan.
                       MatrixPlanTreeModel stoppingPlan = MatrixPlanTreeViewModel.Instance.getWallStoppingPlan(this);

                       if (stoppingPlan != null)
                       {
                           XHNotifyIcon.ShowFancyBalloon(stoppingPlan.Name + " 正在下墙，请稍后再对电视墙执行操作...", "提示");
                           return;
                       }

                       MatrixPlanTreeModel startingPlan = MatrixPlanTreeViewModel.Instance.getWallStartingPlan(this);

                       if (startingPlan != null)
                       {
                           XHNotifyIcon.ShowFancyBalloon(startingPlan.Name + " 正在上墙，请稍后再对电视墙执行操作...", "提示");
                           return;
                       }

                       // A plan that is already executing is not started again.
                       if (this.MatrixPlanInfoViewModel?.ExecuteStatus == PlanExecuteStatus.Execute)
                       {
                           XHNotifyIcon.ShowFancyBalloon("预案[" + this.Name + "]正在上墙", "提示");
                           return;
                       }

                       // IsEnabledPlan is raised before the attempt and lowered again if
                       // StartTVWallPlan returns false. On success this node becomes the shared
                       // StartPlan.
                       MatrixPlanTreeViewModel.Instance.IsEnabledPlan = true;

                       if (StartTVWallPlan(this))
                           MatrixPlanTreeViewModel.Instance.StartPlan = this; //放在首页双击命令里执行，因为有时候会触发双击单击两个事件
                       else
                           MatrixPlanTreeViewModel.Instance.IsEnabledPlan = false;
                       
                   }
               });
           }, (e) => true));
        #endregion

        #region 预案相关
        /// <summary>
        /// Returns true only after the plan was started and the success record was logged. It
        /// returns false if the user declines to save unsaved changes, or if any exception is
        /// caught.
        /// </summary>
        public bool StartTVWallPlan(MatrixPlanTreeModel planTreeModel)
        {
            try
            {
                // Unsaved plan edits must be saved before execution. Choosing Cancel returns false
                // before any state is changed.
                if (planTreeModel.MatrixPlanInfoViewModel.HasChanges)
                {
                    if (AsyncMessageBox.Show($"预案已经修改，保存后才能执行，是否保存？", "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        planTreeModel.MatrixPlanInfoViewModel.SaveChanges();
                    }
                    else
                    {
                        return false;
                    }
                }

                // Set before siblings are stopped so the plan reads as starting during the switch.
                // Each catch branch resets it to false.
                planTreeModel.MatrixPlanInfoViewModel.IsPlanStarting = true;

                // Every other plan under the same ParentId that is currently executing is stopped
                // before this one starts. The node passed in is skipped even if it is marked as
                // executing.
                foreach (var item in MatrixPlanTreeViewModel.Instance.PlanTreeItems)
                {
                    if (item.ItemType == MatrixPlanTreeType.Plan && item.ParentId == planTreeModel.ParentId && item.MatrixPlanInfoViewModel.ExecuteStatus == PlanExecuteStatus.Execute)
                    {
                        if (planTreeModel != item)
                        {
                            item.MatrixPlanInfoViewModel.StopPlan();
                        }
                    }
                }

                // Goes through the node's StartPlan, which ignores non-plan nodes.
                planTreeModel.StartPlan();

                // Audit record with status 0. The failure records below use the same operation
                // code with status 2 and the exception message.
                XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003129", "执行预案" + this.Name + "成功", DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                return true;
            }
            catch (XHNetSDKException ex)
            {
                planTreeModel.MatrixPlanInfoViewModel.IsPlanStarting = false;

                if (MatrixPlanTreeViewModel.Instance != null)
                {
                    MatrixPlanTreeViewModel.Instance.IsEnabledPlan = false;
                }
                XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003129", "执行预案" + this.Name + "异常", DateTime.Now, DateTime.Now, 2, "", "00001", ex.Message, "N");
                LogHelper.Logger.Error(ex.Description, ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Description, "提示");
            }
            catch (InvalidOperationException ex)
            {
                planTreeModel.MatrixPlanInfoViewModel.IsPlanStarting = false;
                XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003129", "执行预案" + this.Name + "异常", DateTime.Now, DateTime.Now, 2, "", "00001", ex.Message, "N");
                LogHelper.Logger.Error(ex.Message, ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
            catch (Exception ex)
            {
                planTreeModel.MatrixPlanInfoViewModel.IsPlanStarting = false;
                XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003129", "执行预案" + this.Name + "异常", DateTime.Now, DateTime.Now, 2, "", "00001", ex.Message, "N");
                LogHelper.Logger.Error("开始预案失败", ex);
                XHNotifyIcon.ShowFancyBalloon("开始预案失败", "提示");
            }
            // Reached only after a catch branch, so every failure returns false.
            return false;
        }

        /// <summary>
        /// Does nothing for non-plan nodes. Starting is delegated to the plan's info view model.
        /// </summary>
        public void StartPlan()
        {
            if (this.ItemType != MatrixPlanTreeType.Plan)
            {
                return;
            }

            this.MatrixPlanInfoViewModel.StartPlan();
        }

        /// <summary>
        /// Unlike StartPlan, it has no ItemType check and calls MatrixPlanInfoViewModel directly.
        /// </summary>
        public void StopPlan()
        {
            this.MatrixPlanInfoViewModel.StopPlan();
        }

        public void ReNamePlan()
        {
            try
            {
                // Only plan nodes carry an XHPlanManage entity. For them a blank name is refused
                // with a balloon, and Name is left unchanged.
                var plan = this.EntityModel as XHPlanManage;

                if (plan != null)
                {
                    if (string.IsNullOrWhiteSpace(this.EditValue))
                    {
                        XHNotifyIcon.ShowFancyBalloon("预案名称不能为空", "提示");

                        return;
                    }

                    plan.Planname = this.EditValue;

                    // The entity is saved before Name changes. If saving throws, the catch leaves
                    // the tree showing the old name.
                    XHScreenPlanDal.UpdatePrePlan(plan);

                    XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003127", "预案重命名成功:" + this.EditValue, DateTime.Now, DateTime.Now, 0, "", "", "", "N");
                }

                // Also reached when EntityModel is not a plan entity, so other node types are
                // renamed in the tree only, without saving anything.
                this.Name = this.EditValue;
            }
            catch (Exception ex)
            {
                XHLog.XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003127", "预案" + this.Name + "重命名异常", DateTime.Now, DateTime.Now, 2, "", "00001", ex.Message, "N");
                LogHelper.Logger.Error("重命名异常", ex);
                XHMessageBox.Show("重命名异常");
            }
        }

        /// <summary>
        /// 上下墙
        /// </summary>
        void LockAndUnlockWall()
        {
            // Second character of Authority, index 1. The permission check runs before the node
            // type check.
            if(this.Authority?.Substring(1,1)!="1")
            {
                XHNotifyIcon.ShowFancyBalloon("电视墙没有执行权限", "提示");
                return;
            }

            if (this.ItemType != MatrixPlanTreeType.Screen)
            {
                return;
            }

            // Toggles by the local IsLocked flag. The flag changes only after the server call
            // returns, so a failed call leaves it as it was.
            if (this.WallViewModel.IsLocked)
            {
                try
                {
                    //解锁电视墙
                    LansaLinGBServerContext.UnlockScreen(this.WallViewModel.WallModel.Id);
                    this.WallViewModel.IsLocked = false;
                }
                catch (XHNetSDKException ex)
                {
                    LogHelper.Logger.Error(ex);
                    XHNotifyIcon.ShowFancyBalloon(ex.Description, "提示");
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error("解锁失败", ex);
                    XHNotifyIcon.ShowFancyBalloon("解锁失败", "提示");
                }
            }
            else
            {
                try
                {
                    // Before locking, the server is asked whether the wall can be taken. False
                    // means another party holds control, and the lock is not attempted.
                    var getResult = LansaLinGBServerContext.GetScreenCtrlAbility(this.WallViewModel.WallModel.Id);

                    if (getResult == false)
                    {
                        XHNotifyIcon.ShowFancyBalloon("电视墙受控中，请等待对方释放控制", "提示");

                        return;
                    }
                    LansaLinGBServerContext.LockScreen(this.WallViewModel.WallModel.Id);
                    this.WallViewModel.IsLocked = true;
                }
                catch (XHNetSDKException ex)
                {
                    LogHelper.Logger.Error(ex);
                    XHNotifyIcon.ShowFancyBalloon(ex.Description, "提示");
                }
                catch (Exception ex)
                {
                    LogHelper.Logger.Error("锁定失败", ex);
                    XHNotifyIcon.ShowFancyBalloon("锁定失败", "提示");
                }
            }
        }
        #endregion
    }
}
