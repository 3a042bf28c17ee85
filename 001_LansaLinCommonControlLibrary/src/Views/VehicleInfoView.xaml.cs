namespace LansaLin.CommonControlLibrary.Views
{
    using System.Windows.Controls;
    using LansaLin.CommonControlLibrary.ViewModels;
    using LansaLin.Service.ServerJsonModel.CarTrack;

    /// <summary>
    /// VehicleInfoView.xaml 的交互逻辑，其中DataContext为<see cref="VehicleInfoViewModel"/>
    /// </summary>
    public partial class VehicleInfoView : UserControl
    {
        public VehicleInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 后端传来的车辆数据
        /// </summary>
        public CarInfoModel CarInfo
        {
            // Write-only. The view model (the DataContext the XAML sets) builds a new
            // VehicleInfoModel for each car, and clears it for null.
            set
            {
                ((VehicleInfoViewModel)this.DataContext).CarInfo = value;
            }
        }
    }
}
