/*
 * Dialog for editing one matrix virtual camera tree item, with its owner set through
 * WinShowHelper. On Loaded, the view model is constructed on a background task and then assigned
 * as the DataContext through the window's dispatcher, so bindings stay empty until then. A
 * successful save closes the window through the application dispatcher.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LansaLin.CommonControlLibrary.ViewModels;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// UpdateMatrixVirtualCameraInfo.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateMatrixVirtualCameraInfo : Window
    {
        public UpdateMatrixVirtualCameraInfo(PlanSettingTreeItemModel virtualCamera)
        {
            InitializeComponent();
            this.VirtualCamera = virtualCamera;
            Commons.WinShowHelper.SetWinOwnerOrTop(this);
        }

        public PlanSettingTreeItemModel VirtualCamera { get; private set; }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                var viewModel = new UpdateMatrixVirtualCameraInfoViewModel(this.VirtualCamera);
                // SaveSucceedAction may be raised off the UI thread, so Close is invoked on the
                // dispatcher.
                viewModel.SaveSucceedAction += () => Application.Current.Dispatcher.Invoke(() => this.Close());
                // DataContext must be set on the UI thread, so the assignment is queued back from
                // the background task.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.DataContext = viewModel;
                }));
            });
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
