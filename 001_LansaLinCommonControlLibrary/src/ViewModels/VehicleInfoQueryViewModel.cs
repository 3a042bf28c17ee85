/*
 * Identifies a vehicle from a local image file. ImportPictureCmd picks the file path and QueryCmd
 * runs Search, which validates the path. On a background task it then uploads the image bytes
 * under a fresh id and asks the vehicle track service for a recognition result by that id. The
 * result, the messages and the busy flag are set back on the UI thread through the application
 * dispatcher. There the coded fields of the returned record become dictionary entries that fill
 * VehicleInfo. IsBussy stays true from the start of a search until the result or an error has been
 * handled, and it blocks QueryCmd meanwhile.
 */
using System;
using log4net;
using System.Windows;
using DevExpress.Mvvm;
using System.Threading.Tasks;
using System.IO;

using LansaLin.Service;
using ServerContext = LansaLin.Service.ServerContext;
using LansaLin.Entities;
using LansaLin.Entities.VehicleTrackModels;
using LansaLin.Service.ServerJsonModel.CarTrack;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class VehicleInfoQueryViewModel : ViewModelBase
    {
        /// <summary>
        /// One logger per declaring type, shared by all instances.
        /// </summary>
        protected static ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public VehicleInfoQueryViewModel()
        {
            // In the designer a sample path is set so the view has a picture to show.
            if (IsInDesignMode)
            {
                VehiclePicture = "d:/car.bmp";
            }
        }

        public string VehiclePicture
        {
            get { return GetProperty(() => VehiclePicture); }
            set
            {
                SetProperty(()=>VehiclePicture, value);
            }
        }

        public LansaLin.Entities.INFODICTIONARY Algorithm
        {
            get { return GetProperty(() => Algorithm); }
            set
            {
                SetProperty(() => Algorithm, value);
                  
            }
        }

        public VehicleInfoModel VehicleInfo
        {
            get { return GetProperty(() => VehicleInfo); }
            set { SetProperty(() => VehicleInfo, value); }
        }

        public string Message
        {
            get { return GetProperty(() => Message); }
            set { SetProperty(() => Message, value); }
        }

        /// <summary>
        /// True while a recognition request is in flight; it also disables QueryCmd.
        /// </summary>
        public bool IsBussy
        {
            get { return GetProperty(() => IsBussy); }
            set { SetProperty(() => IsBussy, value); }
        }

        #region 命令

        public DelegateCommand QueryCmd
        {
            get
            {
                // Search is reachable only when no search is running and a path has been chosen.
                return _queryCmd ?? (_queryCmd = new DelegateCommand(() =>
                {
                    Search();
                }
                           , () => !IsBussy && !string.IsNullOrEmpty(VehiclePicture)));
            }
        }

        private DelegateCommand _queryCmd;

        #endregion

        #region 导入图片命令

        public DelegateCommand ImportPictureCmd
        {
            get
            {
                return _importPictureCmd ?? (_importPictureCmd = new DelegateCommand(() =>
                {
                    // Allows a single file and accepts any extension; cancelling the dialog leaves
                    // the current path unchanged.
                    Microsoft.Win32.OpenFileDialog ofdlg = new Microsoft.Win32.OpenFileDialog();
                    ofdlg.Filter = "车辆图片文件|*.*";
                    ofdlg.Multiselect = false;
                    if (ofdlg.ShowDialog() == true)
                    {
                        VehiclePicture = ofdlg.FileName;
                    }
                }
                           , () => true));
            }
        }

        private DelegateCommand _importPictureCmd;
        #endregion

        private void Search()
        {
            // Both checks run on the UI thread and only set Message, leaving IsBussy false so the
            // query can be retried.
            if (string.IsNullOrEmpty(VehiclePicture))
            {
                Message = "请导入一张图片";
                return;
            }
            if (!File.Exists(VehiclePicture))
            {
                Message = "图片不存在";
                return;
            }

            // Set before the task starts, so the command cannot start a second search in parallel.
            IsBussy = true;
            Message = "正在识别车辆......";
            // The service calls run off the UI thread; everything that touches bound properties
            // afterwards goes through Dispatcher.Invoke.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    VehicleImge image = new VehicleImge();
                    image.Picture = File.ReadAllBytes(VehiclePicture);
                    // The "N" format gives a 32-hex-digit GUID with no hyphens. The same value is
                    // passed as Uuid below, so it ties the uploaded image to the recognition
                    // query.
                    image.Id = Guid.NewGuid().ToString("N");

                    // The upload must come first, since the lookup that follows sends only the id.
                    ServerContext.VehicleTrackService.SetCarImage(image);
                    CarInfoModel carInfo = ServerContext.VehicleTrackService.GetCarInfoByImage(new CjCarIdentifyModel()
                    {
                        Uuid = image.Id
                    });
                 
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Busy is cleared before the null check, so both the no-result path and
                        // the result path end the search.
                        IsBussy = false;
                        // A null result means the image was not recognised; VehicleInfo keeps its
                        // previous value.
                        if (carInfo == null)
                        {
                            Message = "无法识别";
                            return;
                        }
                        Message = "";

                        // Brand and plate number are copied as text. Every other field is a code
                        // looked up in the shared vehicle track dictionary collection under its
                        // own kind; for example, CPYS resolves against LicensePlateColor entries.
                        VehicleInfo = new VehicleInfoModel()
                        {
                            BrandName = carInfo.CLPP,
                            CELLPHONE = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.Cellphone,
                                                     carInfo.CELLPHONE),
                            LicensePlateColor = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.LicensePlateColor,
                                                     carInfo.CPYS),
                            LicensePlateType = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.LicensePlateType,
                                                     carInfo.HPZL),
                            SAFEBELT = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.SeatBelt,
                                                     carInfo.SAFEBELT),
                            SUNVISOR = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.SunVisor,
                                                     carInfo.SUNVISOR),
                            VehicleColor = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.VehicleColor,
                                                     carInfo.CSYS),
                            VehicleLicensePlate = carInfo.CPHM,
                            VehicleType = INFODICTIONARY.FindDictionaryOrDefault(
                                                     VehicleTrackDictionaryManage.Default.DictionariesCollection,
                                                     VehicleInfoDictionaryKinds.VehicleType,
                                                     carInfo.CLLX)
                        };
                    }));
                }
                catch (Exception ex)
                {
                    // Any failure in reading the file, uploading or mapping ends here. Busy is
                    // cleared on the UI thread so the query can run again, and the exception goes
                    // to the log.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Message = "车辆识别出错";
                        IsBussy = false;
                    }));
                    logError("车辆识别出错", ex);
                }
            });
        }

        private void logError(string message, Exception ex)
        {
            _log.Error(message, ex);
        }
    }
}
