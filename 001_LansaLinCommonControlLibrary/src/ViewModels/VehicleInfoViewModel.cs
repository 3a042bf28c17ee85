/*
 * Turns a recognition record from the vehicle track service into the display model the view binds
 * to. Assigning CarInfo rebuilds VehicleInfo, copying brand and plate number as text and resolving
 * each coded field through the shared dictionary collection by its kind. This is the same mapping
 * VehicleInfoQueryViewModel applies to its search results.
 */
using DevExpress.Mvvm;
using LansaLin.Entities;
using LansaLin.Entities.VehicleTrackModels;
using LansaLin.Service;
using LansaLin.Service.ServerJsonModel.CarTrack;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class VehicleInfoViewModel : ViewModelBase
    {
        public VehicleInfoViewModel()
        {
            if (IsInDesignMode)
            {
            }
        }

        /// <summary>
        /// The only output of this view model; it is replaced as a whole on each CarInfo assignment
        /// and never updated field by field.
        /// </summary>
        public VehicleInfoModel VehicleInfo
        {
            get { return GetProperty(() => VehicleInfo); }
            set { SetProperty(() => VehicleInfo, value); }
        }

        /// <summary>
        /// Write-only: the record itself is not stored, so callers read the result back through
        /// VehicleInfo.
        /// </summary>
        public CarInfoModel CarInfo
        {
            set
            {
                // A null record clears the display rather than keeping the previous vehicle.
                if (value != null)
                {
                    var info = value;
                    // Each raw code is paired with the dictionary kind it belongs to: for example,
                    // CSYS is looked up among VehicleColor entries and HPZL among LicensePlateType
                    // entries.
                    VehicleInfo = new VehicleInfoModel()
                    {
                        BrandName = info.CLPP,
                        CELLPHONE = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.Cellphone,
                                                     info.CELLPHONE),
                        LicensePlateColor = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.LicensePlateColor,
                                                     info.CPYS),
                        LicensePlateType = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.LicensePlateType,
                                                     info.HPZL),
                        SAFEBELT = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.SeatBelt,
                                                     info.SAFEBELT),
                        SUNVISOR = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.SunVisor,
                                                     info.SUNVISOR),
                        VehicleColor = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.VehicleColor,
                                                     info.CSYS),
                        VehicleLicensePlate = info.CPHM,
                        VehicleType = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.VehicleType,
                                                     info.CLLX)
                    };
                }
                else
                    VehicleInfo = null;
            }
        }
    }
}
