using Newtonsoft.Json;
using LansaLin.Commons;
using LansaLin.Entities.TrafficPolice;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Preplan
{
    /// <summary>
    /// 执勤方案摄像头项
    /// </summary>
    public class CameraItem
    {
        /// <summary>
        /// 摄像头ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 摄像头唯一编号
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
        /// <summary>
        /// 摄像头名称
        /// </summary>
        [JsonProperty("alias")]
        public string Alias { get; set; }
        /// <summary>
        /// 摄像头图标类型（监控点类型0，报警点类型1）
        /// </summary>
        [JsonIgnore]
        public int Icon_CameraPoliceType { get; set; }
        /// <summary>
        /// 摄像头图标内部点类型（枪机双光谱球机雷达等）
        /// </summary>
        [JsonIgnore]
        public int Icon_Dev_Type_Id { get; set; }
        /// <summary>
        /// 摄像头图标类型（枪机0 ，球机1，标清1，高清2，其他3）
        /// </summary>
        [JsonIgnore]
        public string Icon_Cameratype { get; set; }
        /// <summary>
        /// 摄像头图标分类标志（报警=8000048 LEDS=8000049 交通信号灯=8000050 交通安全=8000051 车管=8000052  民爆物品=8000053 电子执法=8000054 旅馆管理类=8000055 片警=8000056）
        /// </summary>
        [JsonIgnore]
        public int Icon_ConstcategoryId { get; set; }
        /// <summary>
        /// 摄像头图标状态（故障，离线，在线，在线非录像）
        /// </summary>
        [JsonIgnore]
        public int Icon_CameraStatus { get; set; }
        /// <summary>
        /// 摄像头图标位置类型（省0市1直属2区县3警种）
        /// </summary>
        [JsonIgnore]
        public int Icon_Location_Type { get; set; }
        /// <summary>
        /// 摄像头图标画质类型（master，auxiliary）
        /// </summary>
        [JsonIgnore]
        public int Icon_Cameraquality { get; set; }
        /// <summary>
        /// 是否正在播放
        /// </summary>
        [JsonIgnore]
        public bool IsPlaying { get; set; }
        /// <summary>
        /// mdevtype
        /// </summary>
        [JsonIgnore]
        public int MDevType { get; set; }
        /// <summary>
        /// 摄像头类型
        /// </summary>
        [JsonIgnore]
        public CameraEnum CameraType { get; set; }
        /// <summary>
        /// 执勤方案摄像头项浅拷贝
        /// </summary>
        /// <returns>执勤方案摄像头项浅拷贝</returns>
        public CameraItem ShallowCopy()
        {
            // Shallow copy of all fields, including the ones marked JsonIgnore that only drive
            // icon display and playback state, so a copy keeps the same icon and playing flag as
            // the source. CameraType is copied by value as an enum.
            return this.MemberwiseClone() as CameraItem;
        }
    }
}
