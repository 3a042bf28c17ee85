/*
 * Loads a camera's detail record by id once, in the constructor, and shows it as plain strings for
 * a read-only information window. Every field goes through CheckData, so null or empty values
 * become empty strings. The properties have private setters and raise no change notice. They are
 * filled before the constructor returns, and the view sees them from that point on.
 * LoadedVisibility hides the loading indicator after the fetch completes.
 */
using DevExpress.Mvvm;
using System;
using System.Net.NetworkInformation;
using System.Windows;
using static LansaLin.Commons.LogHelper;
using LansaLin.Dal;
using LansaLin.Entities;
using LansaLin.Models.Entities;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class EquipmentInformationViewModel : ViewModelBase
    {
        /// <summary>
        /// 摄像机名称
        /// </summary>
        public string CameraName { get; private set; }

        /// <summary>
        /// 生产厂家
        /// </summary>
        public string CameraFactory { get; private set; }

        /// <summary>
        /// 摄像机IP
        /// </summary>
        public string CameraIp { get; private set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string CameraType { get; private set; }

        /// <summary>
        /// 隶属机构
        /// </summary>
        public string SubsidiaryOrgan { get; private set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string CameraCode { get; private set; }

        /// <summary>
        /// 国标编号
        /// </summary>
        public string GB_Code { get; private set; }

        /// <summary>
        /// 摄像机ID
        /// </summary>
        public string CameraId { get; private set; }

        /// <summary>
        /// 摄像机通道
        /// </summary>
        public string CameraChannel { get; private set; }

        /// <summary>
        /// 经纬度
        /// </summary>
        public string Coordinate { get; private set; }

        /// <summary>
        /// 安装位置
        /// </summary>
        public string InstallSite { get; private set; }

        /// <summary>
        /// 监视方向
        /// </summary>
        public string MonitorDirection { get; private set; }

        /// <summary>
        /// 建设类型
        /// </summary>
        public string ConstructionType { get; private set; }

        /// <summary>
        /// 用户及项目信息
        /// </summary>
        public string ConstructionInfo { get; private set; }

        /// <summary>
        /// 维护单位
        /// </summary>
        public string MaintenanceUnit { get; private set; }

        /// <summary>
        /// 维护人
        /// </summary>
        public string Accendant { get; private set; }

        /// <summary>
        /// 设备IP端口
        /// </summary>
        public string DeviceIpPort { get; private set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; private set; }

        /// <summary>
        /// 周边标志
        /// </summary>
        public string NearMark { get; private set; }

        /// <summary>
        /// 控制loading的showing
        /// </summary>
        public Visibility LoadedVisibility { get; set; }

        /// <summary>
        /// The fetch runs synchronously on the calling thread, so building this view model blocks
        /// until the detail record comes back or fails.
        /// </summary>
        public EquipmentInformationViewModel(Channelinfo camera)
        {
            LoadData(camera);
        }

        private void LoadData(Channelinfo camera)
        {
            try
            {
                // Looked up by the channel's Id; the passed Channelinfo supplies only the Id and
                // Channelname.
                XHCameraDetail cameraInfo = XHChannelInfoDal.AsyncGetCameraInfoById(camera.Id);
                // If no record is found, every field stays null and the loading indicator is still
                // hidden below.
                if (cameraInfo != null)
                {
                    // 摄像机名称
                    CameraName = CheckData(cameraInfo.cameraName);

                    // 设备类型
                    CameraType = CheckData(cameraInfo.dev_type);

                    // 设备ID
                    CameraId = CheckData(camera.Id);

                    // 设备名称: the detail has no device name, so the camera's own name is shown.
                    DeviceName = CheckData(camera.Channelname);

                    // 设备编号
                    CameraCode = CheckData(cameraInfo.cameraCode);

                    // 通道号
                    CameraChannel = CheckData(cameraInfo.deviceChanId);

                    //设备IP端口
                    DeviceIpPort = CheckData(cameraInfo.gzsb);

                    // 生产厂家
                    CameraFactory = CheckData(cameraInfo.manufacturername);

                    // 国标编号
                    GB_Code = CheckData(cameraInfo.gb_CODE);

                    // 摄像机IP
                    CameraIp = CheckData(cameraInfo.currentip);

                    // 隶属机构
                    SubsidiaryOrgan = CheckData(cameraInfo.orgName);

                    // 经纬度
                    Coordinate = CheckData(cameraInfo.jwd);

                    // 安装位置
                    InstallSite = CheckData(cameraInfo.cameraAddress);

                    // 监视方向
                    MonitorDirection = CheckData(cameraInfo.jkfw);

                    // 建设类型
                    ConstructionType = CheckData(cameraInfo.constcategory);

                    // 用户及项目信息
                    ConstructionInfo = CheckData(cameraInfo.use_project_desc);

                    // 维护单位
                    MaintenanceUnit = CheckData(cameraInfo.maintunit);

                    // 维护人
                    Accendant = CheckData(cameraInfo.whr);

                    //周边标志

                    NearMark = CheckData(cameraInfo.zbbz);
                }

                // Reached only when no exception occurred; after a failure LoadedVisibility keeps
                // its default value, Visible.
                LoadedVisibility = Visibility.Collapsed;
            }
            catch (Exception e)
            {
                // Errors are only logged, and the window opens with whatever fields were set
                // before the failure.
                Logger.Error("加载设备信息", e);
            }
        }

        /// <summary>
        /// Turns null or empty into an empty string and returns any other text as it is; for
        /// example null gives "" and "12" gives "12".
        /// </summary>
        private string CheckData(string info)
        {
            if (!string.IsNullOrEmpty(info))
                return info;

            return "";
        }
    }
}
