using System;

namespace LansaLin.Service.ServerJsonModel.CarTrack.TrafficPolice
{
    /// <summary>
    /// 缉控数据模型
    /// </summary>
    public class TrafficManage
    {
        /// <summary>
        /// 布控开始时间
        /// </summary>
        public DateTime BgTime { get; set; }

        /// <summary>
        /// 布控结束时间
        /// </summary>
        public DateTime EdTime { get; set; }
        /// <summary>
        /// 缉控开始路线
        /// </summary>
        public string RoadXx { get; set; }
        /// <summary>
        /// 缉控途径路线
        /// </summary>
        public string RoadMc { get; set; }
        /// <summary>
        /// 布控开始地点
        /// </summary>
        public string BgUnit { get; set; }
        /// <summary>
        /// 布控结束地点
        /// </summary>
        public string EdUnit { get; set; }

        /// <summary>
        /// 摄像头编号 也叫tfsId
        /// </summary>
        public string CameraNum { get; set; }

        /// <summary>
        /// 布控级别 ‘一色一图’/‘政法委重点’
        /// </summary>
        public string EventDj { get; set; }
        /// <summary>
        /// 布控原因
        /// </summary>
        public string EventReason { get; set; }
        /// <summary>
        /// 布控描述
        /// </summary>
        public string Description { get; set; }
    }
}
