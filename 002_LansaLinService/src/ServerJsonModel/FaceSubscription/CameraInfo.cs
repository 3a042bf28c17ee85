/*
 * Describes a camera for Newtonsoft.Json. The JsonProperty attribute on each property fixes its
 * lowercase key, so renaming a property leaves the wire name unchanged.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 摄像机信息
    /// </summary>
    public class CameraInfo
    {
        /// <summary>
        /// 摄像机地址
        /// </summary>
        [JsonProperty("cameraaddress")]
        public string CameraAddress
        {
            set;
            get;
        }

        /// <summary>
        /// 摄像机编码
        /// </summary>
        [JsonProperty("cameracode")]
        public string CameraCode
        {
            set;
            get;
        }

        /// <summary>
        /// 摄像机名称
        /// </summary>
        [JsonProperty("cameraname")]
        public string CameraName
        {
            set;
            get;
        }

        /// <summary>
        /// 摄像机ID
        /// </summary>
        [JsonProperty("id")]
        public string Id
        {
            set;
            get;
        }

        /// <summary>
        /// 经度
        /// </summary>
        [JsonProperty("px")]
        public double Px
        {
            // Px and Py are doubles, unlike the string lng and lat of the task models, so a
            // non-numeric JSON value for them fails to deserialize instead of being kept as text.
            set;
            get;
        }

        /// <summary>
        /// 纬度
        /// </summary>
        [JsonProperty("py")]
        public double Py
        {
            set;
            get;
        }
    }
}
