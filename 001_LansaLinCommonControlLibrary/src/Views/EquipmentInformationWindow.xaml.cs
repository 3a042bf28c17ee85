/*
 * Code-behind for a draggable equipment information window. The constructor stores an optional
 * camera. When the window loads, a background task builds the view model from that camera and then
 * assigns it as DataContext on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Input;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Commons;
using LansaLin.Entities;
using LansaLin.XHLog;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// 设备信息窗口
    /// </summary>
    public partial class EquipmentInformationWindow : Window
    {
        /// <summary>
        /// 设备信息窗口
        /// </summary>
        /// <param name="camera">摄像机</param>
        public EquipmentInformationWindow(Channelinfo camera = null)
        {
            this.InitializeComponent();
            this.txbNearMark.Visibility = Visibility.Hidden;
            this.labNearMark.Visibility = Visibility.Hidden;

            // These assignments override the hidden state set just above, so both near-mark
            // controls end up visible.
            this.txbNearMark.Visibility = Visibility.Visible;
            this.labNearMark.Visibility = Visibility.Visible;
            // A null argument leaves CameraInfo untouched, so a value set through the property
            // before Loaded still reaches the view model.
            if (camera != null)
            {
                this.CameraInfo = camera;
            }
            WinShowHelper.SetWinOwnerOrTop(this);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model is built off the UI thread. DataContext belongs to the dispatcher
            // thread, so the assignment goes back through BeginInvoke.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                EquipmentInformationViewModel info = new EquipmentInformationViewModel(CameraInfo);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.DataContext = info;
                }));
            });
        }

        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        public Channelinfo CameraInfo { get; set; }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
