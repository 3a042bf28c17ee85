using System;
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack.TrafficPolice
{
    /// <summary>
    /// 获取车辆行驶轨迹请求模型
    /// </summary>
    public class GetVehicleTrackRequest
    {

        #region 车辆基本特征
        /// <summary>
        /// 过车状态 1：实时过车/0：历史过车
        /// </summary>
        [JsonProperty("carstatus")]
        public int CarStatus { get; set; }

        /// <summary>
        /// 排序规则 false：升序/true：降序（默认）
        /// </summary>
        [JsonProperty("desc")]
        public int Desc { get; set; }


        /// <summary>
        /// 开始时间 必需
        /// </summary>
        [JsonProperty("start_time")]
        public string StartTime { get; set; }

        /// <summary>
        /// 结束时间 必需
        /// </summary>
        [JsonProperty("end_time")]
        public string EndTime { get; set; }

        /// <summary>
        /// 号牌号码 可部分匹配 固定10位字符串 汉字1位 字母2位 数字7位（包含0）不足10位时，右侧补齐。
        /// </summary>
        [JsonProperty("plate_no")]
        public string PlateNo { get; set; }

        /// <summary>
        /// 号牌颜色 值范围： 1：黄色，2：蓝色，3：黑色，4：白色，0：其他
        /// </summary>
        [JsonProperty("plate_color")]
        public int? PlateColor { get; set; }

        /// <summary>
        /// 号牌类型值范围 1：标准机动车车牌（880*190） 0：其他
        /// </summary>
        [JsonProperty("plate_type")]
        public int? PlateType { get; set; }

        /// <summary>
        /// 号牌状态 1：成功 ，2：倾斜严重/模糊/补光， 0：其他原因失败
        /// </summary>
        [JsonProperty("plate_state")]
        public int? PlateState { get; set; }
        #endregion

        #region 拓展信息
        /// <summary>
        /// 路口id（平台路口编码） 多个请用逗号分隔
        /// </summary>
        [JsonProperty("cross_ids")]
        public string CrossIds { get; set; }

        /// <summary>
        /// 路口名称
        /// </summary>
        [JsonProperty("cross_name")]
        public string CrossName { get; set; }

        /// <summary>
        /// 过车方向 1：从车头到车尾方向 2：从车尾到车头方向
        /// </summary>
        [JsonProperty("direction")]
        public int? Direction { get; set; }

        /// <summary>
        /// 车辆类型 1：客车 2： 货车
        /// </summary>
        [JsonProperty("vehicle_type")]
        public int? VehicleType { get; set; }

        /// <summary>
        /// 车身颜色 1：白 2：灰 3：黄 4：粉 5：红 6：紫 7：绿 8：蓝 9：褐 10：黑 255：其他
        /// </summary>
        [JsonProperty("vehicle_color")]
        public int? VehicleColor { get; set; }

        /// <summary>
        /// 车辆速度 单位km/h
        /// </summary>
        [JsonProperty("vehicle_speed")]
        public int? VehicleSpeed { get; set; }

        /// <summary>
        /// 车辆logo 1：有 0：无
        /// </summary>
        [JsonProperty("vehicle_logo")]
        public int? VehicleLogo { get; set; }

        /// <summary>
        /// 主驾驶遮阳板 1：有 0：无
        /// </summary>
        [JsonProperty("pilot_sunvisor")]
        public int? PilotSunvisor { get; set; }

        /// <summary>
        /// 副驾驶遮阳板 1：有 0：无
        /// </summary>
        [JsonProperty("vice_pilot_sunvisor")]
        public int? VicePilotSunvisor { get; set; }

        /// <summary>
        /// 主驾驶安全带 1：有 0：无
        /// </summary>
        [JsonProperty("pilot_safe_belt")]
        public int? PilotSafeBelt { get; set; }

        /// <summary>
        /// 副驾驶安全带 1：有 0：无
        /// </summary>
        [JsonProperty("vice_pilot_safe_belt")]
        public int? VicePilotSafeBelt { get; set; }

        /// <summary>
        /// 打电话 1：有 0：无
        /// </summary>
        [JsonProperty("use_phone")]
        public int? UsePhone { get; set; }

        /// <summary>
        /// 环保标志 1：有 0：无
        /// </summary>
        [JsonProperty("env_pro_sign")]
        public int? EnvProSign { get; set; }

        /// <summary>
        /// 危险品标志 1：有 0：无
        /// </summary>
        [JsonProperty("danger_mark")]
        public int? DangerMark { get; set; }

        /// <summary>
        /// 车辆挂件 1：有 0：无
        /// </summary>
        [JsonProperty("pendant")]
        public int? Pendant { get; set; }
        #endregion

        #region 其他分页信息
        /// <summary>
        /// 当前页
        /// </summary>
        [JsonProperty("startIndex")]
        public Int64 StartIndex { get; set; }

        /// <summary>
        /// 每页记录数
        /// </summary>
        [JsonProperty("pageSize")]
        public int PageSize { get; set; }
        #endregion
    }
}
