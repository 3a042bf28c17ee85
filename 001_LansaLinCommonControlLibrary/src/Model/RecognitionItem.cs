/*
 * Wraps either a vehicle or a face recognition result behind one bindable type. The constructor
 * used fixes Mode and copies CameraId and ImageUri from the source. These properties are get-only,
 * so an item never changes after it is built.
 */
using System;
using DevExpress.Mvvm;
using LansaLin.Models.Entities;

namespace LansaLin.CommonControlLibrary.Model
{
    public class RecognitionItem : BindableBase
    {
        /// <summary>
        /// 车辆数据
        /// </summary>
        VehicleRecognitionInfo VehicleDataModel;
        /// <summary>
        /// 人脸数据
        /// </summary>
        FaceRecognitionInfo FaceDataModel;

        /// <summary>
        /// 数据
        /// </summary>
        public object DataInfo
        {
            get
            {
                // Only the field set by the chosen constructor holds a model, and Mode picks that
                // field.
                switch (Mode)
                {
                    case RecognitionModes.Vehicle:
                        return VehicleDataModel;
                    case RecognitionModes.Face:
                        return FaceDataModel;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// 初始化车辆科技围栏结果
        /// </summary>
        /// <param name="info"></param>
        public RecognitionItem(VehicleRecognitionInfo info)
        {
            // A null info throws NullReferenceException on the next line, when CameraId is read.
            VehicleDataModel = info;
            this.CameraId = VehicleDataModel.CameraId;
            this.ImageUri = VehicleDataModel.ImageUri;
            this.Mode = RecognitionModes.Vehicle;
        }

        /// <summary>
        /// 初始化人脸科技围栏结果
        /// </summary>
        /// <param name="info"></param>
        public RecognitionItem(FaceRecognitionInfo info)
        {
            FaceDataModel = info;
            this.CameraId = FaceDataModel.CameraId;
            this.ImageUri = FaceDataModel.ImageUri;
            this.Mode = RecognitionModes.Face;
        }

        /// <summary>
        /// 识别类型
        /// </summary>
        public RecognitionModes Mode { get; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImageUri { get; }

        /// <summary>
        /// 图片地址代理(取到图片正向过来)
        /// </summary>
        public string ImageAgentUri
        {
            get
            {
                // Vehicle images are used as they are. Face images go through a proxy, with
                // ImageUri appended unencoded after "?url=", giving "<proxy base>?url=<ImageUri>".
                switch (Mode)
                {
                    case RecognitionModes.Vehicle:
                        return ImageUri;
                    case RecognitionModes.Face:
                        // The appSettings key ImageProxyServer overrides the written image proxy address.
                        return (System.Configuration.ConfigurationManager.AppSettings["ImageProxyServer"] ?? "http://203.0.113.2:8091/") + "?url=" + ImageUri;
                    default:
                        // Any Mode other than the two handled ones is rejected, and the message
                        // carries the Mode's numeric value.
                        throw new NotSupportedException(string.Format("不支持的科技围合识别模式：{0}", (int)Mode));
                }
            }
        }

        /// <summary>
        /// 设备Id
        /// </summary>
        public string CameraId { get; }
    }
}
