/*
 * Drives a DevExpress window for editing a video plan, together with PlanSettingViewModel, plus a
 * comparer that matches channels by name. Window_Loaded calls InitData, which hands the view's
 * channel list and the caller-supplied SplitScreenViewModels to the view model and greys out
 * cameras already placed in a screen. It then builds gridScreen as a uniform grid of rows and
 * columns, placing one ScreenCell per split screen, before vm.InitScreen runs. Dragging enabled
 * channels from lstBoxChannel onto the selected list hands them to SelectionMultValue, with
 * _isDragging linking the two handlers. Closing the window through the messenger or the cancel
 * button records a CloseOwner, and Window_Closing runs ReloadAction when the plan was saved or is
 * being edited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Mvvm;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Commons;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.Entities;
using LansaLin.IModule;
using DevExpress.Xpf.Core;
using DevExpress.Data.Extensions;
using System.ComponentModel.Design;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// Two channels count as equal when their Channelname strings are equal; two nulls are equal,
    /// and a null never matches a non-null one.
    /// </summary>
    public class ChannelInfoEqualCompare : IEqualityComparer<Channelinfo>
    {
        public bool Equals(Channelinfo x, Channelinfo y)
        {
            if (x == null || y == null)
            {
                return x == y;
            }
            return x.Channelname == y.Channelname;
        }

        public int GetHashCode(Channelinfo obj)
        {
            if (obj == null)
            {
                return 0;
            }
            // The hash comes from Channelname alone, so it agrees with Equals: equal names give
            // equal hashes.
            return obj.Channelname.GetHashCode();
        }
    }

    /// <summary>
    /// PlanSettingView.xaml 的交互逻辑
    /// </summary>
    public partial class PlanSettingView : DXWindow
    {
        /// <summary>
        /// Records how the window was closed: Save when the close message arrives, Cancel from the
        /// cancel button.
        /// </summary>
        private CloseOwner _closeOwner;

        /// <summary>
        /// Every channel the user can pick from; InitData passes this same instance to the view
        /// model, so Enable changes made there show in this list.
        /// </summary>
        public ObservableCollection<ChannelinfoExtend> LstChannelModel { get; set; } = new ObservableCollection<ChannelinfoExtend>();
        public PlanSettingView()
        {
            InitializeComponent();

            // Another part of the program closes the window with this message. Dispatcher.Invoke
            // runs the close on the UI thread, so the message may be sent from any thread.
            Messenger.Default.Register<int>(this, MessengerTokenEnum.关闭视频预案界面, (time) =>
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _closeOwner = CloseOwner.Save;
                    this.Close();
                });
            });

            gridScreen.ContextMenuOpening += GridScreen_ContextMenuOpening;
        }

        private void GridScreen_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The right-click menu offers Release when a selected cell already has a group id and
            // Created when one has none. An empty selection disables both, and a mix of grouped
            // and ungrouped cells enables both.
            var selectedCells = (this.DataContext as PlanSettingViewModel).LstScreenCell.Where(c => c.Selected);
            if (selectedCells == null || selectedCells.Count() < 1)
            {
                this.menuItemRelease.IsEnabled = false;
                this.menuItemCreated.IsEnabled = false;
            }
            else if (selectedCells.All(c => !string.IsNullOrEmpty(c.ScreenModel.opGroupId)))
            {
                this.menuItemRelease.IsEnabled = true;
                this.menuItemCreated.IsEnabled = false;
            }
            else if (selectedCells.All(c => string.IsNullOrEmpty(c.ScreenModel.opGroupId)))
            {
                this.menuItemRelease.IsEnabled = false;
                this.menuItemCreated.IsEnabled = true;
            }
            else
            {
                this.menuItemRelease.IsEnabled = true;
                this.menuItemCreated.IsEnabled = true;
            }
        }

        public PlanSettingViewModel ViewModel
        {
            get { return this.DataContext as PlanSettingViewModel; }
        }

        /// <summary>
        /// The split-screen cells to edit, set by the caller before the window loads; InitData
        /// copies them into the view model.
        /// </summary>
        public List<MatrixSplitScreenViewModel> SplitScreenViewModels { get; set; }

        /// <summary>
        /// The whole plan area in the same units as the cells' rectangles; GenerateGridLayout
        /// divides it by the smallest cell to get the row and column counts.
        /// </summary>
        public Rect PlanRectangle { get; set; }

        /// <summary>
        /// Called from Window_Closing so the opener can refresh its view after a save or while an
        /// edit is pending.
        /// </summary>
        public Action ReloadAction
        {
            get;
            set;
        }

        /// <summary>
        /// 初始化加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitData();
        }

        public void InitData()
        {
            try
            {
                var vm = this.DataContext as PlanSettingViewModel;
                /// 设置绑定全部源
                vm.LstChannelModel = this.LstChannelModel;
                // Each load starts with an empty selection, while the full channel list is kept as
                // it is.
                vm.LstSelectedChannelModel = new ObservableCollection<Channelinfo>();
                /// 注入实例：监控巡检/预案等窗口中的分屏格子数据到 预案设置界面
                vm.LstScreenCell = new ObservableCollection<MatrixSplitScreenViewModel>();
                foreach (var screen in SplitScreenViewModels)
                {
                    vm.LstScreenCell.Add(screen);
                    if (screen.Cameras != null)
                    {
                        foreach (var item in screen.Cameras)
                        {
                            /// 判断一下，是否在外部控制的列表中已存在
                            if (item == null)
                            {
                                // The first null camera ends the scan for that screen, so cameras
                                // after it are not checked.
                                break;
                            }

                            // SingleOrDefault matches by Id; a camera with no entry in the list is
                            // ignored. Each match is disabled so the same camera cannot be dragged
                            // in a second time.
                            var model = vm.LstChannelModel.SingleOrDefault(m => m.Id == item.Id);
                            if (model != null)
                            {
                                model.Enable = false;
                            }
                        }
                    }
                }
                // The layout reads vm.LstScreenCell, so it must run after the loop has filled it,
                // and before InitScreen.
                this.GenerateGridLayout();
                vm.InitScreen();
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("InitData 方法:" + ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// 取消编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _closeOwner = CloseOwner.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("Button_Click:" + ex.Message);
                throw ex;
            }
        }

        private bool IsClosedWindow()
        {
            try
            {
                var viewModel = this.DataContext as PlanSettingViewModel;
                // Asks only while an edit is pending. "No" restores the defaults and returns false
                // to keep the window open; every other path returns true.
                if (viewModel.IsEditing && MessageBox.Show("还有未保存的数据,确定要退出吗", "提示", MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    ///恢复默认状态
                    viewModel.RecoverDefault();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("IsClosedWindow方法:" + ex.Message);
                throw ex;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            var viewModel = this.DataContext as PlanSettingViewModel;

            if (viewModel.IsSaved || viewModel.IsEditing)
            {
                this.ReloadAction?.Invoke();
            }
        }

        /// <summary>
        /// 动态生成 布局
        /// </summary>
        private void GenerateGridLayout()
        {
            try
            {
                var viewModel = this.DataContext as PlanSettingViewModel;
                if (viewModel.LstScreenCell == null || viewModel.LstScreenCell.Count < 1)
                {
                    return;
                }
                ///获取 高度 最小值
                int h = (int)viewModel.LstScreenCell.Min(s => s.Rectangle.Height);
                ///获取 宽度 最小值
                int w = (int)viewModel.LstScreenCell.Min(s => s.Rectangle.Width);
                ///最大列数
                int maxColNum = (int)(this.PlanRectangle.Width / w);
                ///最大行数
                int maxRowNum = (int)(this.PlanRectangle.Height / h);
                /// 生成 定长Grid 布局的 行列
                this.GenerateChildLayout(maxRowNum, maxColNum);
                foreach (var screen in viewModel.LstScreenCell)
                {
                    // Each cell shares the window's DataContext, and its Tag holds its own
                    // split-screen model, so commands in the cell can reach both.
                    ScreenCell cell = new ScreenCell();
                    cell.DataContext = this.DataContext;

                    ///基本视频属性绑定
                    cell.SetBinding(TagProperty, new Binding() { Source = screen });
                    // Only the group colour binds TwoWay; the other properties flow from the model
                    // to the cell.
                    cell.SetBinding(ScreenCell.Background2Property, new Binding("GroupColorBrush") { Source = screen, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                    cell.SetBinding(ScreenCell.SelectedProperty, new Binding("Selected") { Source = screen });
                    cell.SetBinding(ScreenCell.BlockContentProperty, new Binding("Content") { Source = screen });
                    cell.SetBinding(ScreenCell.CanvasVisibilityProperty, new Binding("CanvasVisibility") { Source = screen });
                    cell.SetBinding(ScreenCell.ContentVisibilityProperty, new Binding("ContentVisibility") { Source = screen });
                    /// 格子 计算
                    int rowSpan = screen.ScreenModel.screenheight / h;
                    int colSpan = screen.ScreenModel.screenwidth / w;
                    int colIndex = screen.ScreenModel.screenx / w;
                    int rowIndex = screen.ScreenModel.screeny / h;
                    cell.SetValue(Grid.RowProperty, rowIndex);
                    cell.SetValue(Grid.ColumnProperty, colIndex);
                    cell.SetValue(Grid.RowSpanProperty, rowSpan);
                    cell.SetValue(Grid.ColumnSpanProperty, colSpan);
                    this.gridScreen.Children.Add(cell);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error("GenerateGridLayout方法:" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// 生成 定长Grid 布局的 行列
        /// </summary>
        /// <param name="maxRowNum">最大行数</param>
        /// <param name="maxColNum">最大列数</param>
        private void GenerateChildLayout(int maxRowNum, int maxColNum)
        {
            //// 左边留着空格
            var thisWidth = (this.gridScreen.ActualWidth - 20);
            // Reads the actual sizes, so the result depends on the grid already being measured.
            // Before layout they are 0, and every minimum drops to the 70 and 50 floors.
            double thisHeight = this.gridScreen.ActualHeight;

            for (int i = 0; i < maxColNum; i++)
            {
                var colDef = new ColumnDefinition();
                colDef.Width = GridLength.Auto;
                // Each column is Auto-sized with a minimum of an equal share of the width, but
                // never under 70. Example: 820 wide with 4 columns gives floor(800/4) = 200.
                colDef.MinWidth = Math.Floor(thisWidth / maxColNum);
                if (colDef.MinWidth < 70)
                {
                    colDef.MinWidth = 70;
                }
                this.gridScreen.ColumnDefinitions.Add(colDef);
            }
            for (int i = 0; i < maxRowNum; i++)
            {
                var rowDef = new RowDefinition();
                rowDef.Height = GridLength.Auto;
                // Rows follow the same rule, with a floor of 50.
                rowDef.MinHeight = Math.Floor(thisHeight / maxRowNum);
                if (rowDef.MinHeight < 50)
                {
                    rowDef.MinHeight = 50;
                }
                this.gridScreen.RowDefinitions.Add(rowDef);
            }
        }

        /// <summary>
        /// 是否正在拖动
        /// </summary>
        private bool _isDragging = false;

        /// <summary>
        /// 拖动进入时 设置拖放效果
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lstBoxSelected_DragEnter(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        private void lstBoxSelected_DragLeave(object sender, DragEventArgs e)
        {
        }




        private void lstBoxSelected_DragOver(object sender, DragEventArgs e)
        {
        }

        private void lstBoxSelected_Drop(object sender, DragEventArgs e)
        {
            if (this._isDragging)
            {
                // Reads the same List<ChannelinfoExtend> type that lstBoxChannel_PreviewMouseMove
                // puts in the drag data.
                var channelInfos = (List<ChannelinfoExtend>)e.Data.GetData(typeof(List<ChannelinfoExtend>));
                if (channelInfos == null)
                {
                    return;
                }
                (base.DataContext as PlanSettingViewModel).SelectionMultValue(channelInfos);
                // Cleared after a handled drop, so the next drop needs a fresh drag.
                _isDragging = false;
            }
        }

        private void lstBoxChannel_DragOver(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// 预览鼠标移动事件-拖拽
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lstBoxChannel_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Mouse.SetCursor(Cursors.Hand);

                var listBox = sender as ListBox;
                // With nothing selected, the move is marked handled and no drag starts.
                if (listBox.SelectedItems.Count < 1)
                {
                    e.Handled = true ;
                    return;
                }
                List<ChannelinfoExtend> items = new List<ChannelinfoExtend>();
                foreach (var item in listBox.SelectedItems)
                {
                    // Disabled channels are already in a screen and are left out of the drag.
                    if (item is ChannelinfoExtend extend && extend.Enable)
                    {
                        items.Add(extend);
                    }
                }
                if (items.Count < 1)
                {
                    e.Handled = true;
                    return;
                }
                _isDragging = true;

                // DoDragDrop blocks until the drop finishes or is cancelled; the drag offers Copy
                // while the target's DragEnter sets Move.
                DragDrop.DoDragDrop((FrameworkElement)e.Source, items, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// A double-click on a camera adds it to the group of the current split screen.
        /// </summary>
        private void lstBoxChannel_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.ViewModel.SelectionCommand.Execute(this.lstBoxChannel.SelectedItem as Channelinfo);
        }

        /// <summary>
        /// Applies a rotation time picked in the combo. The binding also moves the selection when
        /// another split screen is chosen; that value is already the screen's own and is skipped.
        /// </summary>
        private void cbbTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var current = this.ViewModel.CurrentSplitScreen;
            if (this.cbbTime.SelectedItem is int time && current != null && current.Displaytimeinterval != time)
            {
                this.ViewModel.SelectionChangedCommand.Execute(time.ToString());
            }
        }

        private void gridScreen_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Control || e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                (this.DataContext as PlanSettingViewModel).CurrentHasPressCtrl = true;
            }
            else
            {
                (this.DataContext as PlanSettingViewModel).CurrentHasPressCtrl = false;
            }
        }

        private void gridScreen_KeyUp(object sender, KeyEventArgs e)
        {
            (this.DataContext as PlanSettingViewModel).CurrentHasPressCtrl = false;
        }
    }
}
