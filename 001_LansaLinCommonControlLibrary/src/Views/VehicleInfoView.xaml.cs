namespace LansaLin.CommonControlLibrary.Views
{
    using System.Windows.Controls;
    using LansaLin.CommonControlLibrary.ViewModels;
    using LansaLin.Entities;
    using LansaLin.Entities.VehicleTrackModels;
    using LansaLin.Service.ServerJsonModel.CarTrack;

    /// <summary>
    /// VehicleInfoView.xaml 的交互逻辑，其中DataContext为<see cref="VehicleInfoModel"/>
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
            // Write-only. Each assignment builds a new VehicleInfoModel instead of changing the
            // current one, so the view never shows a mix of two vehicles.
            set
            {
                if (value != null)
                {
                    var carInfoModel = value;
                    var originalVehicleInfoModel = new VehicleInfoModel();

                    originalVehicleInfoModel.BrandName = carInfoModel.CLPP;
                    // Coded fields are turned into readable names through the shared dictionary
                    // collection, using the kind that matches each field. Brand and plate number
                    // are copied as they are.
                    originalVehicleInfoModel.CELLPHONE = INFODICTIONARY.FindDictionaryOrDefault(VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                  VehicleInfoDictionaryKinds.Cellphone, carInfoModel.CELLPHONE);
                    originalVehicleInfoModel.LicensePlateColor = INFODICTIONARY.FindDictionaryOrDefault(VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                  VehicleInfoDictionaryKinds.LicensePlateColor, carInfoModel.CPYS);
                    originalVehicleInfoModel.LicensePlateType = INFODICTIONARY.FindDictionaryOrDefault(VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                  VehicleInfoDictionaryKinds.LicensePlateType, carInfoModel.HPZL);
                    originalVehicleInfoModel.SAFEBELT = INFODICTIONARY.FindDictionaryOrDefault(VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                  VehicleInfoDictionaryKinds.SeatBelt, carInfoModel.SAFEBELT);
                    originalVehicleInfoModel.SUNVISOR = INFODICTIONARY.FindDictionaryOrDefault(VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                 VehicleInfoDictionaryKinds.SunVisor, carInfoModel.SUNVISOR);
                    originalVehicleInfoModel.VehicleColor = INFODICTIONARY.FindDictionaryOrDefault(VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                 VehicleInfoDictionaryKinds.VehicleColor, carInfoModel.CSYS);
                    originalVehicleInfoModel.VehicleLicensePlate = carInfoModel.CPHM;
                    originalVehicleInfoModel.VehicleType = INFODICTIONARY.FindDictionaryOrDefault(VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                 VehicleInfoDictionaryKinds.VehicleType, carInfoModel.CLLX);

                    // DataContext is assigned only after every field is filled, so bindings first
                    // see a complete model.
                    this.DataContext = originalVehicleInfoModel;
                }
                else
                {
                    // A null car clears the bindings, so the previous vehicle's details are not
                    // left on screen.
                    this.DataContext = null;
                }
            }
        }
    }
}
