/*
 * Single reused detail window, owned by the main window, that shows either a vehicle or a face
 * recognition record with its neighbours. Each Show method first loads data into the matching
 * child control and collapses the other control. It then makes the window visible, restores it if
 * minimized and activates it. Closing only hides the window, so the one instance can be shown
 * again.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LansaLin.Entities.Entities;
using LansaLin.Models.Entities;
using DevExpress.Xpf.Core;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// RecognitionItemDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class RecognitionItemDetailView : DXWindow
    {
        /// <summary>
        /// The only instance, created the first time the type is used. Its constructor reads
        /// Application.Current.MainWindow as owner.
        /// </summary>
        public static readonly RecognitionItemDetailView Instanse = new RecognitionItemDetailView();

        private RecognitionItemDetailView()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
        }

        public void ShowVehicleDetail(Collection<VehicleRecognitionInfo> items, VehicleRecognitionInfo currentItem)
        {
            // Data is loaded before showing so the window never appears with the previous record.
            // Each following step runs only when needed.
            this.InitVehicleData(items, currentItem);
            if (this.Visibility != Visibility.Visible)
            {
                this.Show();
            }
            if (this.WindowState == WindowState.Minimized)
            {
                this.WindowState = WindowState.Normal;
            }
            if (!this.IsActive)
            {
                this.Activate();
            }
        }

        public void ShowVehicleDetail(VehicleRecognitionInfo currentItem)
        {
            // A single record is wrapped in a one-element collection so the full overload can be
            // used.
            this.ShowVehicleDetail(new Collection<VehicleRecognitionInfo>() { currentItem }, currentItem);
        }

        public void ShowFaceDetail(Collection<FaceRecognitionInfo> items, FaceRecognitionInfo currentItem)
        {
            this.InitFaceData(items, currentItem);
            if (this.Visibility != Visibility.Visible)
            {
                this.Show();
            }
            if (this.WindowState == WindowState.Minimized)
            {
                this.WindowState = WindowState.Normal;
            }
            if (!this.IsActive)
            {
                this.Activate();
            }
        }

        public void ShowFaceDetail(FaceRecognitionInfo currentItem)
        {
            // Same wrapping as the single vehicle overload.
            this.ShowFaceDetail(new Collection<FaceRecognitionInfo>() { currentItem }, currentItem);
        }

        private void InitVehicleData(Collection<VehicleRecognitionInfo> items, VehicleRecognitionInfo currentItem)
        {
            this.vehicleCtrl.InitDatas(items, currentItem);
            this.vehicleCtrl.Visibility = Visibility.Visible;
            this.faceCtrl.Visibility = Visibility.Collapsed;
        }

        private void InitFaceData(Collection<FaceRecognitionInfo> items, FaceRecognitionInfo currentItem)
        {
            this.faceCtrl.InitDatas(items, currentItem);
            this.faceCtrl.Visibility = Visibility.Visible;
            this.vehicleCtrl.Visibility = Visibility.Collapsed;
        }

        private void btnHide_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every close request, including btnHide, is turned into Hide with the close cancelled, so
        /// the singleton instance stays usable.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
            else
            {
                this.WindowState = WindowState.Maximized;
            }
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void headerPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The header acts as the title bar for dragging the window.
            this.DragMove();
        }
    }
}
