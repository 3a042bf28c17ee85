/*
 * Keeps one flat, observable list of tree nodes for video walls, their plans and each plan's
 * cameras, linked only through ParentId, and carries out what the user does with that tree:
 * adding, renaming and deleting plans, dropping cameras into a plan, opening plan settings, and
 * starting or stopping a plan on its wall. Loading starts on a worker task at construction.
 * InitMatrixTree asks XHScreenPlanDal for the walls, then for each wall's plans, then for each
 * plan's cameras, and adds them depth-first. Most commands act on SelectedPlan, whose setter
 * finishes a pending in-place rename on the node being left and then broadcasts the new node
 * through the Messenger. Changes are written through XHScreenPlanDal or the plan's
 * MatrixPlanInfoViewModel, the tree nodes are updated to match, and results go to XHLogger and to
 * balloon notices.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using log4net;
using LansaLin.BaseControlLibrary;
using LansaLin.BaseControlLibrary.Helper;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.CommonControlLibrary.Views;
using LansaLin.Commons;
using LansaLin.Commons.SafeHandles;
using LansaLin.Dal;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.GB;
using LansaLin.GB.ServerContext;
using LansaLin.IModule;
using LansaLin.Models.Commons;
using LansaLin.Models.Entities;
using LansaLin.Service.Custom;
using static LansaLin.Dal.XHScreenPlanDal;
using LansaLin.Entities;
using LansaLin.GB.Commons;
using LansaLin.Models.Interface;
using LansaLin.Tools;
using LansaLin.XHLog;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// Bindable state and commands for the plan tree. GetProperty and SetProperty come from the
    /// DevExpress ViewModelBase: they store each value by property name and raise change
    /// notification when it changes.
    /// </summary>
    public class MatrixPlanTreeViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the most recently constructed instance. The constructor assigns it after loading
        /// has started, and StartTVWallPlan reads it in its SDK-error path to turn IsEnabledPlan
        /// back off.
        /// </summary>
        public static MatrixPlanTreeViewModel Instance;

        /// <summary>
        /// One log4net logger for the declaring type. It is used by the start and stop error
        /// helpers, by ReloadPlan and by the wall-status update.
        /// </summary>
        private ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MatrixPlanTreeViewModel()
        {
            // The collection has to exist before InitData runs, because the background load clears
            // it and fills it.
            PlanTreeItems = new ObservableCollection<MatrixPlanTreeModel>();
            // Returns at once. The tree fills on a worker task, so PlanTreeItems may still be
            // empty or only partly filled when the constructor finishes.
            InitData();
            Instance = this;
            // The designer gets sample nodes: a wall, plans and a camera, joined through ParentId
            // the same way the real load joins them.
            if (IsInDesignMode)
            {
                PlanTreeItems.Add(new MatrixPlanTreeModel
                {
                    ItemType = MatrixPlanTreeType.Screen,
                    Id = "123",
                    Name = "电视墙455555555555555555555555555555555544444444444",
                    SortIndex = 5
                });
                PlanTreeItems.Add(new MatrixPlanTreeModel
                {
                    ItemType = MatrixPlanTreeType.Plan,
                    Id = "456",
                    ParentId = "123",
                    Name = "我的预案3",
                    MatrixPlanInfoViewModel = new MatrixPlanInfoViewModel(null, new XHPlanManage()),
                    SortIndex = 2
                });
                PlanTreeItems.Add(new MatrixPlanTreeModel()
                {
                    ItemType = MatrixPlanTreeType.Plan,
                    Id = "4567",
                    ParentId = "1232",
                    Name = "我的预案2",
                    MatrixPlanInfoViewModel = new MatrixPlanInfoViewModel(null, new XHPlanManage()),
                    SortIndex = 3
                });
                PlanTreeItems.Add(new MatrixPlanTreeModel
                {
                    ItemType = MatrixPlanTreeType.Camera,
                    Id = "789",
                    ParentId = "456",
                    Name = "镜头1",
                    SortIndex = 4
                });
            }

            // The progress bar stays hidden until AddCamerasToPlan shows it for a bulk camera add.
            ProgressVis = Visibility.Hidden;
        }

        /// <summary>
        /// 是否启用预案
        /// </summary>
        public bool IsEnabledPlan
        {
            // Set to true just before a start attempt. Set back to false when a plan is stopped or
            // when StartTVWallPlan reports that the start did not go through.
            get { return GetProperty(() => IsEnabledPlan); }
            set { SetProperty(() => IsEnabledPlan, value); }
        }

        /// <summary>
        /// 加载进度条
        /// </summary>
        public Visibility ProgressVis
        {
            // Visibility of the bulk-add progress bar. The worker task in AddCamerasToPlan sets it
            // to Visible and puts it back to Hidden in its finally block.
            get => GetProperty(() => ProgressVis);
            set => SetProperty(() => ProgressVis, value);
        }

        public bool IsLoading
        {
            // True while InitMatrixTree rebuilds the tree. It is reset in the finally block, so it
            // also goes back to false when loading fails.
            get => GetProperty(() => IsLoading);
            set => SetProperty(() => IsLoading, value);
        }
        #region 控件绑定属性及Command

        /// <summary>
        /// Holds every level in one list. Wall nodes have ParentId "". A plan's ParentId is its
        /// wall's Id. A camera's ParentId is its plan's Id, and its own Id is the camera Id and the
        /// plan Id joined by "#".
        /// </summary>
        public ObservableCollection<MatrixPlanTreeModel> PlanTreeItems
        {
            get => GetProperty(() => PlanTreeItems);
            set => SetProperty(() => PlanTreeItems, value);
        }

        /// <summary>
        /// 菜单树全局选中事件
        /// </summary>
        public MatrixPlanTreeModel SelectedPlan
        {
            get => GetProperty(() => SelectedPlan);
            // The old value is read before SetProperty so that the event arguments carry both the
            // previous node and the new one. OnSelectedPlanChanged runs on every assignment,
            // including one that sets the same node again.
            set
            {
                var args = new RoutedValueChangedEventArgs<MatrixPlanTreeModel>(SelectedPlan, value);
                SetProperty(() => SelectedPlan, value);
                OnSelectedPlanChanged(args);
            }
        }

        /// <summary>
        /// Reacts to a selection change in this order: close the editor on the node being left,
        /// skip AddCameraText nodes, raise SelectedPlanChanged, then send the node the rest of the
        /// app should show with the PlanTreeNodeSelectChange token.
        /// </summary>
        private void OnSelectedPlanChanged(RoutedValueChangedEventArgs<MatrixPlanTreeModel> e)
        {
            try
            {
                // Renaming is committed here, when the selection moves away. ReNameCmd and
                // AddNewPlan only open the editor.
                if ((e.OldValue != null) && e.OldValue.EditorMode == ItemEditorMode.Editor)
                {
                    var v = e.OldValue as MatrixPlanTreeModel;
                    // ReNamePlan is called only when the edited text differs from the current
                    // name. The node goes back to ReadOnly in both cases, so leaving without
                    // typing simply closes the editor.
                    if (v.EditValue != v.Name)
                    {
                        v.ReNamePlan();
                    }
                    v.EditorMode = ItemEditorMode.ReadOnly;
                }
                // 判断如果是添加镜头的话，就不进行页面跳转
                if (e.NewValue != null && e.NewValue.ItemType == MatrixPlanTreeType.AddCameraText)
                {
                    return;
                }

                // The event is raised before any Messenger message. It is not raised at all for
                // AddCameraText nodes, because of the early return above.
                if (SelectedPlanChanged != null)
                {
                    SelectedPlanChanged(this, e);
                }

                if (e.NewValue != null)
                {
                    switch (e.NewValue.ItemType)
                    {
                        // Selecting a wall sends the wall's default plan, found by
                        // GetPlanListsOfScreen. If the wall has no plan with Isdefault 1, the
                        // message carries null.
                        case MatrixPlanTreeType.Screen:
                            Messenger.Default.Send(e.NewValue.DefualtSubPlanModel, MessengerTokenEnum.PlanTreeNodeSelectChange);
                            break;
                        case MatrixPlanTreeType.Plan:
                            Messenger.Default.Send(e.NewValue, MessengerTokenEnum.PlanTreeNodeSelectChange);
                            break;
                        // Selecting a camera sends its parent plan. The loop searches for a node
                        // whose Id equals the camera's ParentId and stops at the first match. If
                        // no node matches, nothing is sent.
                        case MatrixPlanTreeType.Camera:
                            foreach (var item in PlanTreeItems)
                            {
                                if (item.Id == e.NewValue.ParentId)
                                {      
                                    Messenger.Default.Send(item, MessengerTokenEnum.PlanTreeNodeSelectChange);
                                    break;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in the rename or in message handlers are only logged. The selection
                // itself has already been stored.
                LogHelper.Logger.Error(ex.Message);
            }
        }

        public event RoutedValueChangedEventHandler<MatrixPlanTreeModel> SelectedPlanChanged;

        /// <summary>
        /// 当前上电视墙的预案信息
        /// </summary>
        public MatrixPlanTreeModel StartPlan
        {
            // The plan node whose last start succeeded. StopOnScreenCmd clears it.
            get => GetProperty(() => StartPlan);
            set => SetProperty(() => StartPlan, value);
        }
        
        
        /// <summary>
        /// 新增预案组，这里添加预案内容是空的
        /// </summary>
        public DelegateCommand AddNewPlanGroupCmd => _addNewPlanGroupCmd ?? (_addNewPlanGroupCmd = new DelegateCommand(() =>
        {
            // Builds a plan-group node with IsShare 0 under the wall of the current selection and
            // adds it to the tree. The XHPlanManage entity is not passed to XHScreenPlanDal here,
            // so the group exists only in PlanTreeItems.
            try
            {
                if (SelectedPlan == null)
                {
                    throw new Exception("请先选择所属电视墙.");
                }

                // When a wall node is selected, its EntityModel is the XHScreenInfo. For a plan or
                // camera node the cast gives null, and the wall is taken from ParentScreen.
                XHScreenInfo screen = SelectedPlan.EntityModel as XHScreenInfo;
                if (screen == null && SelectedPlan.ItemType != MatrixPlanTreeType.Screen)
                {
                    screen = SelectedPlan.ParentScreen;
                }

                if (screen != null)
                {
                    XHPlanManage preplan = new XHPlanManage();
                    preplan.Deviceid = screen.Id;
                    // The "N" format gives 32 hex digits without hyphens, and that string becomes
                    // both the entity Id and the node Id.
                    preplan.Id = Guid.NewGuid().ToString("N");
                    preplan.Planname = "新建预案组";
                    preplan.IsShare = 0;
                    MatrixPlanTreeModel model = new MatrixPlanTreeModel();
                    model.Id = preplan.Id;
                    model.Name = preplan.Planname;
                    model.IsEditState = true;
                    model.ItemType = MatrixPlanTreeType.PlanGroup;
                    model.CameraType = CameraEnum.PlanGroupGroup;
                    model.ParentId = screen.Id;
                    model.ParentScreen = screen;
                    model.EntityModel = preplan;
                    PlanTreeItems.Add(model);
                }
            }
            catch (Exception)
            {
            }
        }));
        
        /// <summary>
        /// 新增预案
        /// </summary>
        public DelegateCommand AddNewPlanCmd => _addNewPlanCmd ?? (_addNewPlanCmd = new DelegateCommand(() =>
        {
            // Any failure in AddNewPlan, including its missing-selection exception, is logged
            // locally, recorded by RabbitMqLog as a failure, and its message is shown in a
            // balloon.
            try
            {
                AddNewPlan();
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error(e);
                // Failure records add the arguments 2, "", "00001" and the exception message, like
                // every failure record in this class. Success records leave them out. The
                // operation code "013003115" is shared with the success record.
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003115", "新增预案异常",  DateTime.Now, DateTime.Now, 2, "", "00001",e.Message);
                XHNotifyIcon.ShowFancyBalloon(e.Message, "提示");
            }
        }));

        /// <summary>
        /// 保存按钮（新增预案按钮里）
        /// </summary>
        private void AddNewPlan()
        {
            // Creates a plan under the selected wall, or under the wall of the selected plan or
            // camera. It saves the plan, inserts its node, selects it and opens its name for
            // editing.
            if (SelectedPlan == null)
            {
                throw new Exception("请先选择所属电视墙.");
            }

            XHScreenInfo screen = SelectedPlan.EntityModel as XHScreenInfo;
            if (screen == null && SelectedPlan.ItemType != MatrixPlanTreeType.Screen)
            {
                screen = SelectedPlan.ParentScreen;
            }

            // The selected node is expanded even if the method stops at the edit-permission check
            // below.
            SelectedPlan.IsExpanded = true;
            if (screen != null)
            {
                //新增预案判断电视墙编辑权限
                if(screen.isEdit == 0)
                {
                    LogHelper.Logger.Info(
                        $"{screen.DeviceName}，当前电视墙不可编辑，跳出新增逻辑");
                    return;
                }

                // The wall node supplies the WallViewModel that the new plan's
                // MatrixPlanInfoViewModel is built on. The lookup matches on
                // WallViewModel.WallModel.Id, not on the node Id.
                var wallNode = getMatrixWallNode(screen.Id);
                XHPlanManage preplan = new XHPlanManage();
                preplan.Deviceid = screen.Id;
                preplan.Id = Guid.NewGuid().ToString("N");
                preplan.Planname = "新建预案";
                preplan.Authority = screen.Authority;
                // The object returned by AddNewPrePlan replaces the local one, so the node's Id,
                // name and entity come from what the data layer gave back.
                preplan = XHScreenPlanDal.AddNewPrePlan(preplan);
                MatrixPlanTreeModel model = new MatrixPlanTreeModel();
                model.Id = preplan.Id;
                model.Name = preplan.Planname;
                model.IsEditState = true;
                model.ItemType = MatrixPlanTreeType.Plan;
                model.CameraType = CameraEnum.Plan;
                model.ParentId = screen.Id;
                model.ParentScreen = screen;
                model.EntityModel = preplan;
                model.Authority = screen.Authority;
                model.MatrixPlanInfoViewModel = new MatrixPlanInfoViewModel(wallNode.WallViewModel, preplan);
                // SortIndex is the number of nodes already under this wall. A wall with 4 plans
                // gives the new plan 4. The default plan is not in the tree, so it is not counted.
                int defaultSort = 0;
                var list = PlanTreeItems.Where(d => d.ParentId == screen.Id).ToList();
                if (list != null)
                    defaultSort = list.Count;

                model.SortIndex = defaultSort;
                // Inserting at index 0 puts the new plan first in the flat list, ahead of the
                // walls.
                PlanTreeItems.Insert(0,model);
                // Selecting the new node runs OnSelectedPlanChanged, which broadcasts it. Editor
                // mode is opened with EditValue filled in, so the name "新建预案" can be overwritten
                // in place. The rename is committed when the selection moves on.
                this.SelectedPlan = model;
                model.EditorMode = ItemEditorMode.Editor;
                model.EditValue = preplan.Planname;
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003115", "新增预案成功",  DateTime.Now, DateTime.Now);
            }
        }

        /// <summary>
        /// 树结构新增节点 ：慎用
        /// </summary>
        /// <param name="addNewPlan"></param>
        public void PlanTreeAddItem(XHPlanManage addNewPlan)
        {
            // The precondition is that SelectedPlan is a plan or camera node. A wall node has no
            // ParentScreen, so the wall Id cannot be read. The given plan is not saved here. The
            // node is added read-only, then its cameras are loaded through GetCameraListOfPlan.
            XHScreenInfo screen = SelectedPlan.ParentScreen;
            var wallNode = getMatrixWallNode(screen.Id);
            MatrixPlanTreeModel model = new MatrixPlanTreeModel();
            model.Id = addNewPlan.Id;
            model.Name = addNewPlan.Planname;
            model.IsEditState = true;
            model.ItemType = MatrixPlanTreeType.Plan;
            model.CameraType = CameraEnum.Plan;
            model.ParentId = screen.Id;
            model.ParentScreen = screen;
            model.EntityModel = addNewPlan;
            model.Authority = addNewPlan.Authority;
            model.MatrixPlanInfoViewModel = new MatrixPlanInfoViewModel(wallNode.WallViewModel, addNewPlan);
            int defaultSort = 0;
            var list = PlanTreeItems.Where(d => d.ParentId == screen.Id).ToList();
            if (list != null)
                defaultSort = list.Count;
            // Counts the wall's existing children in the same way as AddNewPlan. Example: 2 plans
            // already under the wall give SortIndex 2.
            model.SortIndex = defaultSort;
            PlanTreeItems.Insert(0, model);

            this.SelectedPlan = model;
            model.EditorMode = ItemEditorMode.ReadOnly;
            model.EditValue = addNewPlan.Planname;

            // The plan node sits at index 0, while its camera nodes are appended at the end of the
            // list. Order in the list is therefore not order in the tree; ParentId and SortIndex
            // carry the structure.
            var cameraList = GetCameraListOfPlan(model);
            if (cameraList != null && cameraList.Count > 0)
            {
                foreach (var camera in cameraList)
                {
                    PlanTreeItems.Add(camera);
                }
            }
        }

        /// <summary>
        /// 重命名按钮
        /// </summary>
        public DelegateCommand ReNameCmd => _reNameCmd ?? (_reNameCmd = new DelegateCommand(() =>
        {
            try
            {
                // Only plan-level nodes can be renamed. Walls and cameras get a balloon instead,
                // and with no selection the user is asked to pick a node.
                if (SelectedPlan == null)
                {
                    XHNotifyIcon.ShowFancyBalloon("请选中需要修改的节点", "提示");
                }
                else
                {
                    if (SelectedPlan.ItemType == MatrixPlanTreeType.Screen)
                    {
                        XHNotifyIcon.ShowFancyBalloon("不能修改电视墙的名称.", "提示");
                        return;
                    }
                    else if (SelectedPlan.ItemType == MatrixPlanTreeType.Camera)
                    {
                        XHNotifyIcon.ShowFancyBalloon("不能修改镜头的名称.", "提示");
                        return;
                    }
                    if (SelectedPlan != null)
                    {
                        // EditValue is set to the current name so that the editor starts from it.
                        // Leaving the node commits any change through OnSelectedPlanChanged.
                        SelectedPlan.EditValue = SelectedPlan.Name;
                        SelectedPlan.EditorMode = ItemEditorMode.Editor;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
            }
        }));
        /// <summary>
        /// 删除节点命令
        /// </summary>
        public AsyncCommand DeleteCmd => _deleteCmd ?? (_deleteCmd = new AsyncCommand(() => Task.Factory.StartNew(() =>
               {
                   // The delete runs on a worker task started by the AsyncCommand, so the
                   // confirmation boxes and tree changes below run off the UI thread unless a
                   // helper routes them back.
                   DeleteSelectedItem();
               })));

        /// <summary>
        /// 删除选中节点
        /// </summary>
        private void DeleteSelectedItem()
        {
            // Deletes based on the type of the selected node. Walls are refused. A plan is deleted
            // after confirmation, along with its camera nodes. For cameras, every item in the
            // view's multi-selection is deleted from the parent plan.
            if (SelectedPlan == null)
            {
                XHNotifyIcon.ShowFancyBalloon("请选中需要删除的节点", "提示");
                return;
            }

            try
            {
                switch (SelectedPlan.ItemType)
                {
                    case MatrixPlanTreeType.Screen:
                        {
                            XHNotifyIcon.ShowFancyBalloon("不能删除电视墙节点.", "提示");
                            break;
                        }
                    case MatrixPlanTreeType.Plan:
                        {
                            // A plan node that is no longer in PlanTreeItems is skipped without
                            // asking.
                            if (PlanTreeItems.Contains(SelectedPlan))
                            {
                                // Order after "Yes": the plan is deleted in the database first,
                                // then its camera nodes (ParentId equal to the plan Id), then the
                                // plan node. If DeletePrePlan throws, the tree stays unchanged.
                                if (AsyncMessageBox.Show("是否要删除选中的预案?", "提示", MessageBoxButton.YesNo) ==
                                    MessageBoxResult.Yes)
                                {
                                    //预案
                                    XHScreenPlanDal.DeletePrePlan(SelectedPlan.EntityModel as XHPlanManage);
                                    //预案镜头
                                    foreach (var item in PlanTreeItems.ToList())
                                    {
                                        // The loop walks a ToList copy, so removing items from
                                        // PlanTreeItems does not break the enumeration the way
                                        // removing during a direct foreach would.
                                        if (item.ParentId == SelectedPlan.Id) PlanTreeItems.Remove(item); //删除树节点
                                    }
                                    //预案
                                    PlanTreeItems.Remove(SelectedPlan);
                                    // The name is read from SelectedPlan after its node has been
                                    // removed from the list. The reference still holds the removed
                                    // node unless the selection has changed meanwhile.
                                    XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003004", "删除预案" + SelectedPlan.Name + "成功", DateTime.Now,
                                        DateTime.Now);
                                }
                            }

                            break;
                        }
                    case MatrixPlanTreeType.Camera:
                        {
                            if (AsyncMessageBox.Show("是否要删除选中的镜头?", "提示", MessageBoxButton.YesNo) ==
                                MessageBoxResult.Yes)
                            {
                                // The parent plan node is looked up through the selected camera's
                                // ParentId. Every camera in the multi-selection is deleted through
                                // this one plan's MatrixPlanInfoViewModel.
                                var planNode = PlanTreeItems.FirstOrDefault(p => p.Id == SelectedPlan.ParentId);
                                // Without GetSelectedItemsFunc, confirming the camera delete does
                                // nothing.
                                if (GetSelectedItemsFunc != null)
                                {
                                    // The selection list comes from the view, so it is read on the
                                    // UI dispatcher and copied into lstModel before any work moves
                                    // to the pool thread.
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        List<MatrixPlanTreeModel> lstModel =new List<MatrixPlanTreeModel>();
                                        foreach (MatrixPlanTreeModel model in GetSelectedItemsFunc())
                                        {
                                            lstModel.Add(model);
                                        }
                                        // The delete itself runs on a thread-pool thread and is
                                        // not awaited. DeleteSelectedItem and the command finish
                                        // before the cameras are gone.
                                        System.Threading.ThreadPool.QueueUserWorkItem(callBack =>
                                        {
                                            try
                                            {
                                                // Each selected item's EntityModel is cast to
                                                // Channelinfo with "as". A selected node that is not
                                                // a camera adds null to the list passed to
                                                // DeleteCameras.
                                                planNode.MatrixPlanInfoViewModel.DeleteCameras(lstModel.Select(s => s.EntityModel as LansaLin.Entities.Channelinfo).ToList());

                                                for (int i=0;i< lstModel.Count; i++)
                                                {
                                                    PlanTreeItems.Remove(lstModel[i]);
                                                    // The nodes are removed only after DeleteCameras
                                                    // returns. Each removal is logged with its camera
                                                    // Id, and a null entity logs a null Id.
                                                    XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003004", "删除镜头成功",  DateTime.Now, DateTime.Now, 0, (lstModel[i].EntityModel as LansaLin.Entities.Channelinfo)?.Id);
                                                }
                                            }
                                            catch (InvalidOperationException ex)
                                            {
                                                // InvalidOperationException shows its own message.
                                                // Any other failure shows a generic "删除失败". Both are
                                                // recorded as failures.
                                                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003004", "删除镜头异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                                                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
                                                LogHelper.Logger.Error(ex);
                                            }
                                            catch (Exception ex)
                                            {
                                                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003004", "删除镜头异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                                                XHNotifyIcon.ShowFancyBalloon("删除失败", "提示");
                                                LogHelper.Logger.Error(ex);
                                            }
                                        });
                                    }));
                                }

                            }
                        }
                        break;
                    // Other node types, such as plan groups, are left alone without a notice.
                    default:
                        break;
                }
            }
            catch (InvalidOperationException ex)
            {
                // The outer handlers cover the plan path and the dispatcher hand-off, but not the
                // pool-thread work, which has its own handlers. The failure record names
                // SelectedPlan even when the failing node was a camera.
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003004", "删除预案" + SelectedPlan.Name + "异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                XHNotifyIcon.ShowFancyBalloon(ex.Message, "提示");
                LogHelper.Logger.Error(ex);
            }
            catch (Exception ex)
            {
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003004", "删除预案" + SelectedPlan.Name + "异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                XHNotifyIcon.ShowFancyBalloon("删除失败", "提示");
                LogHelper.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 开始上墙命令
        /// </summary>
        public AsyncCommand StartOnScreenCmd => _startOnScreenCmd ?? (_startOnScreenCmd = new AsyncCommand(() => Task.Factory.StartNew(() =>
        {
            // A plan cannot start while any plan on the same wall is still starting or stopping.
            // Both checks use the wall of the selected plan, and each blocks with a balloon naming
            // the busy plan.
            var wallStartingPlan = getWallStartingPlan(SelectedPlan);
            if (wallStartingPlan != null)
            {
                XHNotifyIcon.ShowFancyBalloon(wallStartingPlan.Name + " 正在上墙，请稍后再对电视墙执行操作...", "提示");
                return;
            }

            var wallStoppingPlan = getWallStoppingPlan(SelectedPlan);
            if (wallStoppingPlan != null)
            {
                XHNotifyIcon.ShowFancyBalloon(wallStoppingPlan.Name + " 正在下墙，请稍后再对电视墙执行操作...", "提示");
                return;
            }
            // StartTVWallPlan handles its own exceptions and cancellations and tells whether the
            // start went through; only then is StartPlan assigned. Otherwise IsEnabledPlan is set
            // back to false.
            this.IsEnabledPlan = true;
            if (StartTVWallPlan(SelectedPlan))
                this.StartPlan = SelectedPlan;
            else
                this.IsEnabledPlan = false;
        })));

        /// <summary>
        /// 获取当前处于开始执行按钮上电视墙的预案
        /// </summary>
        /// <param name="selectedPlan"></param>
        /// <returns></returns>
        public MatrixPlanTreeModel getWallStartingPlan(MatrixPlanTreeModel selectedPlan)
        {
            // Finds a plan node on the same wall as selectedPlan whose IsPlanStarting is set. It
            // returns null when selectedPlan is null or has no MatrixPlanInfoViewModel, which is
            // the case for walls and cameras.
            MatrixPlanTreeModel startingPlanNode = null;
            if (selectedPlan != null && selectedPlan.MatrixPlanInfoViewModel != null)
            {
                // Walls are compared with == on MatrixWall, and the first match in list order is
                // returned. The search does not exclude selectedPlan itself.
                startingPlanNode = PlanTreeItems.FirstOrDefault(treeNode =>
                {
                    var planInfo = treeNode.MatrixPlanInfoViewModel;
                    return planInfo != null &&
                           planInfo.MatrixWall == selectedPlan.MatrixPlanInfoViewModel.MatrixWall &&
                           planInfo.IsPlanStarting;
                });
            }

            return startingPlanNode;
        }

        /// <summary>
        /// 获取当前处于停止执行按钮上电视墙的预案
        /// </summary>
        /// <param name="selectedPlan"></param>
        /// <returns></returns>
        public MatrixPlanTreeModel getWallStoppingPlan(MatrixPlanTreeModel selectedPlan)
        {
            // The same search as getWallStartingPlan, but it matches IsPlanStopping.
            MatrixPlanTreeModel stoppingPlanNode = null;
            if (selectedPlan != null && selectedPlan.MatrixPlanInfoViewModel != null)
            {
                stoppingPlanNode = PlanTreeItems.FirstOrDefault(treeNode =>
                {
                    var planInfo = treeNode.MatrixPlanInfoViewModel;
                    return planInfo != null &&
                           planInfo.MatrixWall == selectedPlan.MatrixPlanInfoViewModel.MatrixWall &&
                           planInfo.IsPlanStopping;
                });
            }

            return stoppingPlanNode;
        }

        /// <summary>
        /// 停止上墙命令
        /// </summary>
        public AsyncCommand StopOnScreenCmd => _stopOnScreenCmd ?? (_stopOnScreenCmd = new AsyncCommand(() => Task.Factory.StartNew(() =>
        {
            // Stopping is also blocked while a plan on the same wall is starting or stopping.
            var wallStartingPlan = getWallStartingPlan(SelectedPlan);
            Console.WriteLine("MatrixPlanTreeViewModel.StopOnScreenCmd：测试");
            if (wallStartingPlan != null)
            {
                XHNotifyIcon.ShowFancyBalloon(wallStartingPlan.Name + " 正在上墙，请稍后再对电视墙执行操作...","提示");
                return;
            }
            var wallStoppingPlan = getWallStoppingPlan(SelectedPlan);
            if (wallStoppingPlan != null)
            {
                XHNotifyIcon.ShowFancyBalloon(wallStoppingPlan.Name + " 正在下墙，请稍后再对电视墙执行操作...", "提示");
                return;
            }
            // IsEnabledPlan is cleared and StartPlan is set to null whatever happens in
            // StopTVWallPlan, because that method catches its own errors and reports nothing back.
            this.IsEnabledPlan = false;
            StopTVWallPlan(SelectedPlan);
            this.StartPlan = null;
        })));

        /// <summary>
        /// 镜头节点拖放命令
        /// </summary>
        public DelegateCommand<DragEventArgs> CameraNodeDropCmd => _cameraNodeDropCmd ?? (_cameraNodeDropCmd = new DelegateCommand<DragEventArgs>((e) =>
        {
            //获取当前操作的镜头对象
            Channelinfo dragCamera = e.Data.GetData(typeof(Channelinfo)) as Channelinfo;
            // The target passed in is SelectedPlan itself, so the "drop target is not the selected
            // plan" check in AddCameraToPlan always passes here. Drag data without a Channelinfo
            // gives null, and nothing is added.
            AddCameraToPlan(dragCamera, SelectedPlan);
        }));

        /// <summary>
        /// 拖动多个镜头 添加镜头到预案
        /// </summary>
        /// <param name="dragCameras"></param>
        /// <param name="matrixPlanTreeModel"></param>
        public void AddCamerasToPlan(List<Channelinfo> dragCameras, MatrixPlanTreeModel matrixPlanTreeModel = null)
        {
            // Preconditions: a plan is selected and the drop target is that same plan. The Id
            // comparison turns away drops onto a plan that is not the selected one.
            if (SelectedPlan == null || SelectedPlan.ItemType != MatrixPlanTreeType.Plan || matrixPlanTreeModel == null)
            {
                XHNotifyIcon.ShowFancyBalloon("请选中需要添加镜头的预案 ！", "提示");
                return;
            }
            else if (SelectedPlan.Id != matrixPlanTreeModel.Id)
            {
                XHNotifyIcon.ShowFancyBalloon("拖动目标非选中预案 ！", "提示");
                return;
            }

            // A plan that already has 200 or more child nodes accepts a single camera but refuses
            // a drop of several. Example: 205 cameras plus a drag of 3 is refused, while 205 plus
            // 1 goes through.
            if (PlanTreeItems.Where(s => s.ParentId == SelectedPlan.Id).Count()>=200 && dragCameras.Count>1)
            {
                XHNotifyIcon.ShowFancyBalloon("拖动目标预案镜头数量大于200，不支持一次性拖入过多镜头！", "提示");
                return;
            }
            // The notice appears only when exactly 200 cameras arrive. This method does not trim
            // the list.
            if (dragCameras.Count == 200)
            {
                XHNotifyIcon.ShowFancyBalloon("所选镜头已超过200个,已自动选取前200个镜头载入。", "提示");
            }

            // The tree and database updates run on a worker task that is not awaited, so the
            // method returns before any camera is added.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    ProgressVis = Visibility.Visible;
                    Thread.Sleep(300);
                    //1,更新树结构 2,更新数据库
                    if (dragCameras != null)
                    {
                        string warningCameras = "";
                        for (int i = 0; i < dragCameras.Count; i++)
                        {
                            Channelinfo dragCamera = dragCameras[i];
                            //该镜头已经再逻辑预案里面
                            var existsUiCamera = PlanTreeItems.Where(d => d.Id == dragCamera.Id + "#" + SelectedPlan.Id)
                                .ToList();
                            // A camera already in the plan is found by its joined Id, for example
                            // camera "c1" in plan "p9" is looked for as "c1#p9".
                            if (existsUiCamera != null && existsUiCamera.Count > 0)
                            {
                                //弹出一个提示
                                if (warningCameras != "")
                                {
                                    warningCameras += ",";
                                }

                                warningCameras += dragCamera.Name;
                                // The duplicate is removed from dragCameras, which is the caller's
                                // list, and i is stepped back so the next camera, now shifted into
                                // this slot, is not skipped. Example: with [A, B] and A a
                                // duplicate, A is removed, i becomes -1 and then 0, and B is
                                // handled. The list that gets saved then holds only new cameras.
                                i--;
                                //已经在预案里面的镜头就从集合中删除
                                dragCameras.Remove(dragCamera);
                                continue;
                            }
                            MatrixPlanTreeModel model = new MatrixPlanTreeModel();
                            model.Name = dragCamera.Name;
                            model.Id = dragCamera.Id + "#" + SelectedPlan.Id;
                            model.ParentId = SelectedPlan.Id;
                            model.ItemType = MatrixPlanTreeType.Camera;
                            model.ParentScreen = SelectedPlan.ParentScreen;
                            model.EntityModel = dragCamera;
                            model.EditorMode = ItemEditorMode.ReadOnly;
                            model.Authority = SelectedPlan.Authority;
                            SetCameraType(dragCamera, model);
                            model.ConstcategoryId = dragCamera.Constcategoryid;
                            int defaultSort = 0;
                            var list = PlanTreeItems.Where(d => d.ParentId == SelectedPlan.Id).ToList();
                            if (list != null)
                                defaultSort = list.Count;

                            // Each new camera takes the current child count plus one. A plan with
                            // 3 cameras gives 4, then 5 for the next, because each added node
                            // raises the count.
                            model.SortIndex = defaultSort + 1;
                            PlanTreeItems.Add(model);

                            Thread.Sleep(10);
                        }
                        // Duplicate names are joined with commas, for example "A,B", and shown in
                        // one balloon. The cameras that are left are then saved with one
                        // AddPlanCameras call. This happens after the tree nodes were added, so a
                        // failed save leaves the nodes in place.
                        if (warningCameras != "")
                        {
                            XHNotifyIcon.ShowFancyBalloon("该预案已经存在所选镜头：" + warningCameras, "提示");
                        }
                        //数据库存储
                        XHScreenPlanDal.AddPlanCameras(SelectedPlan.Id, dragCameras);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.Logger.Error(e.Message);
                }
                finally
                {
                    // The progress bar is hidden even when the loop or the save throws. Those
                    // errors are only logged.
                    ProgressVis = Visibility.Hidden;
                }
            });
        }

        /// <summary>
        /// 拖动镜头到预案
        /// </summary>
        /// <param name="dragCamera"></param>
        /// <param name="matrixPlanTreeModel"></param>
        public void AddCameraToPlan(Channelinfo dragCamera, MatrixPlanTreeModel matrixPlanTreeModel = null)
        {
            // Adds one camera to the selected plan. The preconditions are the same as
            // AddCamerasToPlan, but there is no count limit and no worker task.
            try
            {
                if (SelectedPlan == null || SelectedPlan.ItemType != MatrixPlanTreeType.Plan || matrixPlanTreeModel == null)
                {
                    XHNotifyIcon.ShowFancyBalloon("请选中需要添加镜头的预案 ！", "提示");
                    return;
                }
                if (SelectedPlan.Id != matrixPlanTreeModel.Id)
                {
                    XHNotifyIcon.ShowFancyBalloon("拖动目标非选中预案 ！", "提示");
                    return;
                }

                //1,更新树结构 2,更新数据库
                if (dragCamera != null)
                {

                    //防止添加重复镜头
                    var cameraList2 = PlanTreeItems.Where(d => d.Id == dragCamera.Id + "#" + SelectedPlan.Id).ToList();
                    // A camera that is already in the plan is refused, checked by its
                    // "cameraId#planId" node Id.
                    if (cameraList2 != null && cameraList2.Count > 0)
                    {
                        XHNotifyIcon.ShowFancyBalloon("该预案已经存在所选镜头.", "提示");
                        return;
                    }
                    //数据库存储
                    XHScreenPlanDal.AddPlanCameras(SelectedPlan.Id, new List<Channelinfo>() { dragCamera });
                    // The camera was saved to the database just before this node is built, so an
                    // exception from AddPlanCameras leaves the tree unchanged.
                    MatrixPlanTreeModel model = new MatrixPlanTreeModel();
                    model.Name = dragCamera.Name;
                    model.Id = dragCamera.Id + "#" + SelectedPlan.Id;
                    model.ParentId = SelectedPlan.Id;
                    model.ItemType = MatrixPlanTreeType.Camera;
                    model.ParentScreen = SelectedPlan.ParentScreen;
                    model.EntityModel = dragCamera;
                    model.EditorMode = ItemEditorMode.ReadOnly;
                    model.Authority = SelectedPlan.Authority;
                    SetCameraType(dragCamera, model);
                    model.ConstcategoryId = dragCamera.Constcategoryid;
                    int defaultSort = 0;
                    var list = PlanTreeItems.Where(d => d.ParentId == SelectedPlan.Id).ToList();
                    if (list != null)
                        defaultSort = list.Count;

                    // SortIndex is the child count plus one. A plan with no cameras gives 1.
                    model.SortIndex = defaultSort + 1;
                    PlanTreeItems.Add(model);

                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, with no balloon.
                LogHelper.Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// 修改预案按钮
        /// </summary>
        public DelegateCommand ModifyPlanCmd => _modifyPlanCmd ??
                                                (_modifyPlanCmd = new DelegateCommand(InitModifyPlan));

        /// <summary>
        /// 修改预案
        /// </summary>
        private void InitModifyPlan()
        {
            // Opens the plan settings dialog only after all these checks pass, in order: the plan
            // has loaded, it has no unsaved changes, it is not running unless its wall is locked,
            // and its Authority starts with "1".
            try
            {
                // The comparison with true fails for a null SelectedPlan, for a missing view
                // model, and for IsLoaded false, so wall and camera nodes stop here too.
                if (SelectedPlan?.MatrixPlanInfoViewModel?.IsLoaded != true)
                {
                    XHNotifyIcon.ShowFancyBalloon("预案未加载完成，请等待", "提示");
                    return;
                }
                if (SelectedPlan.MatrixPlanInfoViewModel.HasChanges)
                {
                    XHNotifyIcon.ShowFancyBalloon("预案已经修改，请先保存预案", "提示");
                    return;
                }
                if (SelectedPlan.MatrixPlanInfoViewModel.ExecuteStatus == PlanExecuteStatus.Execute && !SelectedPlan.MatrixPlanInfoViewModel.MatrixWall.IsLocked)
                {
                    XHNotifyIcon.ShowFancyBalloon("预案正在执行，请锁定预案后再进行配置", "提示");
                    return;
                }
                // Edit rights are read from the first character of Authority. "1..." passes,
                // "0..." and null are refused, and an empty string makes Substring throw, which
                // the catch below logs.
                if (SelectedPlan.Authority?.Substring(0,1) != "1")
                {
                    XHNotifyIcon.ShowFancyBalloon("预案没有编辑权限", "提示");
                    return;
                }

                // This is a lazy query. It is run again by Count() and again by the foreach, each
                // time scanning PlanTreeItems.
                var lstCameras = PlanTreeItems.Where(d => d.ParentId == SelectedPlan.Id && d.ItemType == MatrixPlanTreeType.Camera);
                //设置画面布局及分屏信息
                PlanSettingView planView = new PlanSettingView();
                if (lstCameras != null && lstCameras.Count() > 0)
                {
                    // The plan view model is handed to the dialog's view model only if the dialog
                    // created one.
                    if (planView.ViewModel != null)
                    {
                        planView.ViewModel.PlanInfo = SelectedPlan.MatrixPlanInfoViewModel;
                    }

                    foreach (var item in lstCameras)
                    {
                        // Each camera node's entity is converted to a ChannelinfoExtend and
                        // stamped with the current user's Id before it goes into the dialog's
                        // camera list.
                        ChannelinfoExtend model = ChannelinfoService.ConvertExtend((Channelinfo)item.EntityModel);
                        model.UserId = XHBase.CurrentUser.UserId;
                        planView.LstChannelModel.Add(model);
                    }

                    planView.SplitScreenViewModels = SelectedPlan.MatrixPlanInfoViewModel.SplitScreenViewModels;
                    planView.PlanRectangle = SelectedPlan.MatrixPlanInfoViewModel.PlanRectangle;
                    // The dialog gets ReloadPlan as a callback. ShowDialog blocks until the dialog
                    // closes.
                    planView.ReloadAction = ReloadPlan;
                    planView.ShowDialog();
                }
                else
                {
                    XHNotifyIcon.ShowFancyBalloon("该预案没有相关镜头，请先添加镜头后再进入配置!", "提示");
                }
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error("InitModifyPlan方法:" + e.Message);
            }
        }

        /// <summary>
        /// Reloads the plan from its source on a worker task, and restarts it when it is currently
        /// executing. SelectedPlan is read when the task runs, not when the reload was requested.
        /// </summary>
        private void ReloadPlan()
        {
            Task.Factory.StartNew(() =>
            {
                // IsLoaded is cleared first, so InitModifyPlan refuses to open the dialog while
                // Init is running.
                SelectedPlan.MatrixPlanInfoViewModel.IsLoaded = false;
                SelectedPlan.MatrixPlanInfoViewModel.Init();
                try
                {
                    if (SelectedPlan.MatrixPlanInfoViewModel.ExecuteStatus == PlanExecuteStatus.Execute)
                    {
                        // Only RestartPlan is inside the try. SDK errors show their Description,
                        // and any other failure shows a generic restart-failed notice.
                        SelectedPlan.MatrixPlanInfoViewModel.RestartPlan();
                    }
                }
                catch (XHNetSDKException ex)
                {
                    _log.Error(ex);
                    XHNotifyIcon.ShowFancyBalloon(ex.Description, "提示");
                }
                catch (Exception ex)
                {
                    _log.Error("重启预案失败", ex);
                    XHNotifyIcon.ShowFancyBalloon("重启预案失败", "提示");
                }
            });
        }

        private void ReLoaded(PlanSettingView planView)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(callBack =>
            {
                try
                {
                    SelectedPlan.MatrixPlanInfoViewModel.SyncInit();
                    var lstPlanCameras = PlanTreeItems.Where(d => d.ParentId == SelectedPlan.Id && d.ItemType == MatrixPlanTreeType.Camera);

                    //重新加载到界面
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        planView.LstChannelModel = new ObservableCollection<ChannelinfoExtend>();
                        //恢复上一次修改的页面
                        planView.SplitScreenViewModels = SelectedPlan.MatrixPlanInfoViewModel.SplitScreenViewModels;

                        if (lstPlanCameras != null && lstPlanCameras.Count() > 0)
                        {
                            foreach (var item in lstPlanCameras)
                            {
                                ChannelinfoExtend model = JsonHelper.ParentsToObject<ChannelinfoExtend>(item.EntityModel);
                                model.UserId = XHBase.CurrentUser.UserId;
                                planView.LstChannelModel.Add(model);
                            }

                            planView.PlanRectangle = SelectedPlan.MatrixPlanInfoViewModel.PlanRectangle;
                            planView.InitData();
                        }
                    }));
                }
                catch (Exception e)
                {
                    LogHelper.Logger.Error("ReLoaded方法:" + e.Message);
                }
            });
        }

        /// <summary>
        /// 复制预案按钮
        /// </summary>
        public DelegateCommand CopyPlanCmd => _copyPlanCmd ?? (_copyPlanCmd = new DelegateCommand(() =>
        {
            XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003128", "复制预案" + SelectedPlan.Name + "成功", DateTime.Now, DateTime.Now);
        }));

        /// <summary>
        /// 刷新当前选中预案命令
        /// </summary>
        public DelegateCommand RefreshSelectedPlanCmd => _refreshSelectedPlanCmd ?? (_refreshSelectedPlanCmd = new DelegateCommand(() =>
        {
            // Reloads the selected plan's data. It does nothing for a missing selection or for
            // nodes without a plan view model.
            SelectedPlan?.MatrixPlanInfoViewModel?.Init();
        })); 
        /// <summary>
        /// 协作讨论命令
        /// </summary>
        public DelegateCommand<bool> ShowCollabrationGroupCmd => _showCollabrationGroupCmd ?? (_showCollabrationGroupCmd = new DelegateCommand<bool>((p) =>
        {
            // The collaboration commands all send a Tuple on the CreatCollaborationTask token. The
            // string names the action, and here the command's bool parameter rides along as the
            // second item.
            Messenger.Default.Send(new Tuple<string, object>(@"CreatCollaborationWin", p), MessengerTokenEnum.CreatCollaborationTask);
        }));
        /// <summary>
        /// 退出协作讨论命令
        /// </summary>
        public DelegateCommand ExitCollabrationGroupCmd => _exitCollabrationGroupCmd ?? (_exitCollabrationGroupCmd = new DelegateCommand(() =>
        {
            Messenger.Default.Send(new Tuple<string, object>("ExitCollaborationWin", ""), MessengerTokenEnum.CreatCollaborationTask);
        }));
        /// <summary>
        /// 协作讨论摄像头命令
        /// </summary>
        public DelegateCommand OpenSharpCameraCmd => _openSharpCameraCmd ?? (_openSharpCameraCmd = new DelegateCommand(() =>
        {
            Messenger.Default.Send(new Tuple<string, object>("CreatCollaborationCamera", ""), MessengerTokenEnum.CreatCollaborationTask);
        }));
        #endregion


        private DelegateCommand _addNewPlanGroupCmd;

        private DelegateCommand _addNewPlanCmd;
        private DelegateCommand _reNameCmd;
        private AsyncCommand _deleteCmd;
        private AsyncCommand _startOnScreenCmd;
        private AsyncCommand _stopOnScreenCmd;

        private DelegateCommand<DragEventArgs> _cameraNodeDropCmd;

        private DelegateCommand _modifyPlanCmd;

        private DelegateCommand _copyPlanCmd;
        private DelegateCommand _refreshSelectedPlanCmd;
        private DelegateCommand<bool> _showCollabrationGroupCmd;
        private DelegateCommand _exitCollabrationGroupCmd;
        private DelegateCommand _openSharpCameraCmd;

        /// <summary>
        /// Returns the items currently selected in the tree view. It is used only by camera
        /// deletion, which calls it on the UI dispatcher and does nothing when it is null.
        /// </summary>
        public Func<System.Collections.IList> GetSelectedItemsFunc { get; set; }
        private IDispatcherService DispatcherService
        {
            get { return this.GetService<IDispatcherService>(); }
        }
        /// <summary>
        /// Starts InitMatrixTree on a worker task and does not wait. Errors are handled inside
        /// InitMatrixTree.
        /// </summary>
        private void InitData()
        {
            Task.Factory.StartNew(() =>
            {
                InitMatrixTree();
            });
        }

        #region 启动停止预案操作
        /// <summary>
        /// 开始上墙预案
        /// </summary>
        public bool StartTVWallPlan(MatrixPlanTreeModel planTreeModel)
        {
            // Starts planTreeModel on its wall. First it offers to stop any other plan on the same
            // wall that is executing, then it offers to save pending changes. It returns true only
            // after StartPlan succeeds. Cancelling either prompt or any exception returns false.
            try
            {
                //判断是否还有预案正在预览，有则停止执行并开始新预案
                foreach (MatrixPlanTreeModel item in PlanTreeItems)
                {
                    //相同节点 同级
                    if (item.ItemType == MatrixPlanTreeType.Plan && item.ParentId == planTreeModel.ParentId && item.MatrixPlanInfoViewModel.ExecuteStatus == PlanExecuteStatus.Execute && planTreeModel != item)
                    {
                        if (AsyncMessageBox.Show("预案：" + item.Name + "  正在执行，确定切换预案？", "",
                                MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            item.MatrixPlanInfoViewModel.StopPlan();
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // A plan with unsaved changes can run only after SaveChanges. Declining to save
                // returns false without starting.
                if (planTreeModel.MatrixPlanInfoViewModel.HasChanges)
                {
                    if (AsyncMessageBox.Show("预案已经修改，保存后才能执行，是否保存？","",   MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        planTreeModel.MatrixPlanInfoViewModel.SaveChanges();
                    }
                    else
                    {
                        return false;
                    }
                }
                planTreeModel.StartPlan();
                // The success record names SelectedPlan, not planTreeModel. The two are the same
                // when called from StartOnScreenCmd.
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003129", "执行预案" + SelectedPlan.Name + "成功", DateTime.Now, DateTime.Now);
                return true;
            }
            catch (XHNetSDKException ex)
            {
                // Only the SDK failure path clears IsEnabledPlan through Instance. The caller
                // clears it as well whenever false is returned.
                if (Instance != null)
                    Instance.IsEnabledPlan = false;
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003129", "执行预案" + SelectedPlan.Name + "异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                LogError(ex.Description, ex);
                ShowMessage(ex.Description);
            }
            catch (InvalidOperationException ex)
            {
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003129", "执行预案" + SelectedPlan.Name + "异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                LogError(ex.Message, ex);
                ShowMessage(ex.Message);
            }
            catch (Exception ex)
            {
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003129", "执行预案" + SelectedPlan.Name + "异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                LogError("开始预案失败", ex);
                ShowMessage("开始预案失败");
            }
            // Reached after any handled exception, so the caller sees false.
            return false;
        }

        /// <summary>
        /// 停止上墙预案
        /// </summary>
        private void StopTVWallPlan(MatrixPlanTreeModel planTreeModel)
        {
            // Clears IsEnabledPlan and stops the plan. Errors are logged, recorded and shown, and
            // nothing is reported back to the caller.
            try
            {
                this.IsEnabledPlan = false;
                planTreeModel.StopPlan();
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003019", "停止预案" + SelectedPlan.Name + "成功", DateTime.Now, DateTime.Now);
            }
            catch (InvalidOperationException ex)
            {
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003019", "停止预案" + SelectedPlan.Name + "异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                LogError(ex.Message, ex);
                ShowMessage(ex.Message);
            }
            catch (XHNetSDKException ex)
            {
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003019", "停止预案" + SelectedPlan.Name + "异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                LogError(ex.Description, ex);
                ShowMessage(ex.Description);
            }
            catch (Exception ex)
            {
                XHLogger.RabbitMqLog(XHBase.CurrentUser.Loginname, "013003019", "停止预案" + SelectedPlan.Name + "异常",DateTime.Now, DateTime.Now, 2, "", "00001",ex.Message);

                LogError("停止预案失败", ex);
                ShowMessage("停止预案失败");
            }
        }

        /// <summary>
        /// Shows a balloon with the fixed "提示" title, used by the start and stop error paths.
        /// </summary>
        private void ShowMessage(string message)
        {
            XHNotifyIcon.ShowFancyBalloon(message, "提示");
        }

        /// <summary>
        /// Writes to this class's log4net logger rather than the shared LogHelper logger.
        /// </summary>
        private void LogError(string message, Exception ex)
        {
            _log.Error(message, ex);
        }
        #endregion
        #region 初始化界面数据
        /// <summary>
        /// 更新电视墙上墙状态
        /// </summary>
        public void UpdateScreenExecuteStatus()
        {
            // Refreshes execution status for every wall in parallel, one task per wall node, and
            // blocks the caller until all tasks finish. The wall query is lazy and is enumerated
            // twice: once for Count and once for the loop.
            var wallNodes = PlanTreeItems.Where(p => p.ItemType == MatrixPlanTreeType.Screen);
            int count = wallNodes.Count();
            if (count < 1)
            {
                return;
            }

            Task[] tasks = new Task[count];
            int index = 0;
            foreach (var item in wallNodes)
            {
                // Each task catches and logs its own error, with the wall name and Id, so one wall
                // failing does not stop the others.
                tasks[index] = Task.Factory.StartNew(() =>
                {
                    XHScreenInfo wall = item.EntityModel as XHScreenInfo;
                    try
                    {
                        UpdateScreenStatus(item);
                    }
                    catch (Exception e)
                    {
                        _log.Error("更新电视墙状态失败，电视墙名称：" + wall?.DeviceName + ",Id=" + wall?.Id, e);
                    }
                });
                index++;
            }

            try
            {
                // Because the tasks handle their own exceptions, WaitAll mostly just waits. The
                // AggregateException handler catches whatever still gets through.
                Task.WaitAll(tasks);
            }
            catch (AggregateException ae)
            {
                LogHelper.Logger.Error(ae);
            }
        }

        /// <summary>
        /// 更新电视墙状态
        /// </summary>
        /// <param name="wallTreeModel"></param>
        public void UpdateScreenStatus(MatrixPlanTreeModel wallTreeModel)
        {
            // Only wall nodes are handled. For any other node, or for null, the method returns
            // without doing anything.
            if (wallTreeModel == null || wallTreeModel.ItemType != MatrixPlanTreeType.Screen) return;

            PlanStatusInfo statusInfo = null;
            // The status is fetched by the wall node's Id. A null result leaves every plan's
            // status as it was.
            statusInfo = LansaLinGBServerContext.GetScreenStatusInfo(wallTreeModel.Id);
            if (statusInfo == null)
            {
                return;
            }

            foreach (var item in PlanTreeItems)
            {
                if (item.ItemType == MatrixPlanTreeType.Plan && item.ParentId == wallTreeModel.Id)
                {
                    // The same status object is passed to every plan under the wall. Each plan's
                    // view model works out its own execution state from it.
                    item.MatrixPlanInfoViewModel.SetPlanExcuteStatus(statusInfo);
                }
            }
        }
        #endregion

        #region 操作树形服务
        /// <summary>
        /// 获取电视墙的节点
        /// </summary>
        private MatrixPlanTreeModel getMatrixWallNode(string id)
        {
            // Returns the wall node whose WallViewModel model Id equals id, or null when none
            // matches.
            return PlanTreeItems.FirstOrDefault(treeNode => treeNode.ItemType == MatrixPlanTreeType.Screen && id == treeNode.WallViewModel.WallModel.Id);
        }

        /// <summary>
        /// 根据用户信息获取电视墙集合
        /// </summary>
        private List<MatrixPlanTreeModel> GetScreenLists()
        {
            // Builds one wall node per wall that XHScreenPlanDal returns. Returns null when there
            // are no walls or when the call fails, and InitMatrixTree then leaves the tree empty.
            try
            {
                var screenList = XHScreenPlanDal.GetScreenList();
                if (screenList == null || screenList.Count < 1)
                {
                    return null;
                }

                List<MatrixPlanTreeModel> treeScreens = new List<MatrixPlanTreeModel>();
                // SortIndex counts down from the number of walls. With 3 walls the first gets 3,
                // the second 2 and the third 1.
                int defaultSort = screenList.Count;
                for (int i = 0; i < screenList.Count; i++)
                {
                    var screenModel = screenList[i];
                    MatrixPlanTreeModel model = new MatrixPlanTreeModel();
                    model.Name = screenModel.DeviceName;
                    model.SortIndex = defaultSort--;

                    model.Id = screenModel.Id;
                    // An empty ParentId marks a root node. Each wall node gets its own
                    // MatrixWallViewModel, which its plans' view models are built on.
                    model.ParentId = "";
                    model.ItemType = MatrixPlanTreeType.Screen;
                    model.ParentScreen = null;
                    model.EntityModel = screenModel;
                    model.EditorMode = ItemEditorMode.ReadOnly;
                    model.IsExpanded = true;
                    model.CameraType = CameraEnum.Wall;
                    model.WallViewModel = new MatrixWallViewModel(screenModel);
                    model.Authority = screenModel.Authority;
                    model.Code = screenModel.DeviceCode;
                    treeScreens.Add(model);
                }

                return treeScreens;
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error(e.Message);
                return null;
            }
        }
        /// <summary>
        /// 获取电视墙的预案集合
        /// </summary>
        /// <returns></returns>
        private List<MatrixPlanTreeModel> GetPlanListsOfScreen(MatrixPlanTreeModel screenModel)
        {
            try
            {
                // Returns the wall's non-default plans as nodes. Returns null when the node is not
                // a wall, when the wall has no plans, or when the call fails. The result is an
                // empty list when the only plan is the default one.
                if (screenModel == null || screenModel.EntityModel == null || !(screenModel.EntityModel is XHScreenInfo))
                {
                    return null;
                }
                XHScreenInfo screen = screenModel.EntityModel as XHScreenInfo;
                if (screen == null)
                {
                    return null;
                }
                var lstPreplans = XHScreenPlanDal.GetAllPreplansOfScreen(screen);
                if (lstPreplans != null && lstPreplans.Count > 0)
                {
                    // Sort indexes count down across all plans, default plan included. Example: 3
                    // plans with the second one the default return the first and third with
                    // SortIndex 3 and 1.
                    int defaultSort = lstPreplans.Count;
                    List<MatrixPlanTreeModel> treePlans = new List<MatrixPlanTreeModel>();
                    foreach (var planItem in lstPreplans)
                    {

                        MatrixPlanTreeModel model = new MatrixPlanTreeModel();
                        model.Name = planItem.Planname;
                        model.Id = planItem.Id;
                        model.ParentId = screen.Id;
                        model.ItemType = MatrixPlanTreeType.Plan;
                        model.ParentScreen = screen;
                        model.EntityModel = planItem;
                        model.EditorMode = ItemEditorMode.ReadOnly;
                        model.MatrixPlanInfoViewModel = new MatrixPlanInfoViewModel(screenModel.WallViewModel, planItem);
                        model.CameraType = CameraEnum.Plan;
                        model.SortIndex = defaultSort--;
                        model.Authority = screenModel.Authority;
                        model.Code = planItem.Code;
                        // The wall's Authority is copied onto both the node and the plan entity,
                        // so the edit check in InitModifyPlan follows the wall's rights.
                        planItem.Authority = screenModel.Authority;  
                        // A plan with Isdefault 1 is not shown as a tree node. It is stored on the
                        // wall node as DefualtSubPlanModel, which selecting the wall broadcasts.
                        // With several defaults, the last one wins.
                        if (planItem.Isdefault == 1)
                        {
                            screenModel.DefualtSubPlanModel = model;
                        }
                        else
                        {
                            treePlans.Add(model);
                        }
                    }
                    return treePlans;
                }
                return null;
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error(e.Message);
                return null;
            }
        }
        /// <summary>
        /// 获取预案关联的镜头集合
        /// </summary>
        /// <returns></returns>
        private List<MatrixPlanTreeModel> GetCameraListOfPlan(MatrixPlanTreeModel planModel)
        {
            try
            {
                // Returns the plan's cameras as nodes. Returns null when the node has no
                // XHPlanManage entity, when the plan has no cameras, or when the call fails.
                if (planModel == null || planModel.EntityModel == null || !(planModel.EntityModel is XHPlanManage))
                {
                    return null;
                }
                XHPlanManage plan = planModel.EntityModel as XHPlanManage;
                if (plan == null)
                {
                    return null;
                }
                List<Channelinfo> lstCameras = new List<Channelinfo>();
                lstCameras = XHScreenPlanDal.GetPlanCameras(plan.Id);
                if (lstCameras == null || lstCameras.Count < 1)
                {
                    return null;
                }
                int defaultSort = lstCameras.Count;
                List<MatrixPlanTreeModel> treeCameras = new List<MatrixPlanTreeModel>();
                foreach (var cameraItem in lstCameras)
                {
                    MatrixPlanTreeModel model = new MatrixPlanTreeModel();
                    model.Name = cameraItem.Name;
                    // Node Ids join camera Id and plan Id with "#", so one camera can appear under
                    // several plans with a different node Id in each. Duplicate checks look for
                    // this same joined form.
                    model.Id = cameraItem.Id + "#" + plan.Id;
                    model.ParentId = plan.Id;
                    model.ItemType = MatrixPlanTreeType.Camera;
                    model.ParentScreen = planModel.ParentScreen;
                    model.EntityModel = cameraItem;
                    model.EditorMode = ItemEditorMode.ReadOnly;
                    model.ConstcategoryId = cameraItem.Constcategoryid;
                    SetCameraType(cameraItem, model);
                    model.Authority = planModel.Authority;
                    model.SortIndex = defaultSort--;
                    treeCameras.Add(model);

                }
                return treeCameras;
            }
            catch (Exception e)
            {
                LogHelper.Logger.Error(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Picks the node's CameraType value from the camera's kind and CameraStatus1. Normal gives
        /// the "free" or normal value, Fault gives the failure value, and any other status gives
        /// the "in use" value.
        /// </summary>
        private static void SetCameraType(Channelinfo camera, MatrixPlanTreeModel cameraModel)
        {
            switch (camera.CameraType)
            {
                case CameraType.Ball:
                    switch (camera.CameraStatus1)
                    {
                        case CameraStatus.Normal:
                            cameraModel.CameraType = CameraEnum.BallFree;
                            break;
                        case CameraStatus.Fault:
                            cameraModel.CameraType = CameraEnum.BallFailure;
                            break;
                        default:
                            cameraModel.CameraType = CameraEnum.BallBeUsed;
                            break;
                    }

                    break;

                case CameraType.Dome:
                    switch (camera.CameraStatus1)
                    {
                        case CameraStatus.Normal:
                            cameraModel.CameraType = CameraEnum.DomeFree;
                            break;

                        case CameraStatus.Fault:
                            cameraModel.CameraType = CameraEnum.DomeFailure;
                            break;

                        default:
                            cameraModel.CameraType = CameraEnum.DomeBeUsed;
                            break;
                    }
                    break;
                // Gun, Diplomacy, Riot and Falcon cameras share one set of values. A CameraType
                // not listed here leaves the node's CameraType unchanged.
                case CameraType.Gun:
                case CameraType.Diplomacy:
                case CameraType.Riot:
                case CameraType.Falcon:
                   switch (camera.CameraStatus1)
                    {
                        case CameraStatus.Normal:
                            cameraModel.CameraType = CameraEnum.NormalCamera;
                            break;

                        case CameraStatus.Fault:
                            cameraModel.CameraType = CameraEnum.FaultCamera;
                            break;

                        default:
                            cameraModel.CameraType = CameraEnum.NormalBeUsedCamera;
                            break;
                    }
                    break;
            }
        }


        #endregion

        /// <summary>
        /// Rebuilds the whole tree. It clears PlanTreeItems, then adds each wall, followed by each
        /// of its plans, each plan directly followed by its cameras. The nodes are added from the
        /// worker thread that InitData started.
        /// </summary>
        private void InitMatrixTree()
        {
            try
            {
                IsLoading = true;
                // The list is cleared before fetching, so the tree stays empty if the wall query
                // returns nothing or throws.
                PlanTreeItems.Clear();
                var lstScreen = GetScreenLists();
                if (lstScreen == null || lstScreen.Count < 1)
                {
                    IsLoading = false;
                    return;
                }
                else
                {
                    foreach (var scItem in lstScreen)
                    {
                        PlanTreeItems.Add(scItem);
                        var lstPlans = GetPlanListsOfScreen(scItem);
                        if (lstPlans != null && lstPlans.Count > 0)
                        {
                            foreach (var planItem in lstPlans)
                            {
                                PlanTreeItems.Add(planItem);
                                var lstCameras = GetCameraListOfPlan(planItem);
                                if (lstCameras != null && lstCameras.Count > 0)
                                {
                                    foreach (var cameraItem in lstCameras)
                                    {
                                        PlanTreeItems.Add(cameraItem);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // An error partway through leaves the nodes added so far in place. The error is
                // logged and IsLoading is reset in the finally block.
                LogHelper.Logger.Error(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
