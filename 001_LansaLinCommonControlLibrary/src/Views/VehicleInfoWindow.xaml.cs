/*
 * Shows vehicle details in a DevExpress window centred over the application's main window. Callers
 * assign VehicleInfo and CarInfo, and each setter passes the value straight to the view model that
 * serves as the DataContext of the embedded vehicleInfoView.
 */
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Entities.VehicleTrackModels;
using LansaLin.Service.ServerJsonModel.CarTrack;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// VehicleInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VehicleInfoWindow :DevExpress.Xpf.Core.DXWindow
    {
        public VehicleInfoWindow()
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// This is null if that DataContext is not a VehicleInfoViewModel, and both setters below
        /// would then throw.
        /// </summary>
        private VehicleInfoViewModel VehicleInfoViewModel
        {
            get
            {
                return this.vehicleInfoView.DataContext as VehicleInfoViewModel;
            }
        }

        public VehicleInfoModel VehicleInfo
        {
            set
            {
                this.VehicleInfoViewModel.VehicleInfo = value;
            }
        }

        public CarInfoModel CarInfo
        {
            set
            {
                this.VehicleInfoViewModel.CarInfo = value;
            }
        }
    }
}
