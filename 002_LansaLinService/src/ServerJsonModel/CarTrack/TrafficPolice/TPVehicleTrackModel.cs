using Newtonsoft.Json;
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.CarTrack.TrafficPolice
{
    /// <summary>
    /// 获取车辆行驶轨迹结果模型
    /// </summary>
    public class TPVehicleTrackModel
    {
        /// <summary>
        /// 过车时间
        /// </summary>
        [JsonProperty("pass_time")]
        public long PassTime { get; set; }

        /// <summary>
        /// 路口id（平台路口编码） 多个请用逗号分隔
        /// </summary>
        [JsonProperty("crossing_id")]
        public int CrossingId { get; set; }

        /// <summary>
        /// 路口编码
        /// </summary>
        [JsonProperty("cross_code")]
        public string CrossCode { get; set; }

        /// <summary>
        /// 路口名称
        /// </summary>
        [JsonProperty("cross_name")]
        public string CrossingName { get; set; }

        /// <summary>
        /// 车道号 从右往左0~7
        /// </summary>
        [JsonProperty("lane_no")]
        public int LaneNo { get; set; }

        /// <summary>
        /// 匹配结果 0:没有匹配 1：一进一出
        /// </summary>
        [JsonProperty("direction_index")]
        public int DirectionIndex { get; set; }

        /// <summary>
        /// 号牌号码 可部分匹配 固定10位字符串 汉字1位 字母2位 数字7位（包含0）不足10位时，右侧补齐。
        /// </summary>
        [JsonProperty("plate_no")]
        public string PlateNo { get; set; }

        /// <summary>
        /// 号牌类型值范围 1：标准机动车车牌（880*190） 0：其他
        /// </summary>
        [JsonProperty("plate_type")]
        public int PlateType { get; set; }

        /// <summary>
        /// 号牌颜色 值范围： 1：黄色，2：蓝色，3：黑色，4：白色，0：其他
        /// </summary>
        [JsonProperty("plate_color")]
        public int PlateColor { get; set; }

        /// <summary>
        /// 号牌状态 1：成功 ，2：倾斜严重/模糊/补光， 0：其他原因失败
        /// </summary>
        [JsonProperty("plate_state")]
        public int PlateState { get; set; }

        /// <summary>
        /// 车辆类型 1：客车 2： 货车
        /// </summary>
        [JsonProperty("vehicle_type")]
        public string VehicleType { get; set; }

        /// <summary>
        /// 车辆速度 单位km/h
        /// </summary>
        [JsonProperty("vehicle_speed")]
        public string VehicleSpeed { get; set; }

        /// <summary>
        /// 车身颜色 1：白 2：灰 3：黄 4：粉 5：红 6：紫 7：绿 8：蓝 9：褐 10：黑 255：其他
        /// </summary>
        [JsonProperty("vehicle_color")]
        public string VehicleColor { get; set; }

        /// <summary>
        /// 车身颜色深浅 1：浅 2：深
        /// </summary>
        [JsonProperty("vehicle_color_depth")]
        public string VehicleColorDepth { get; set; }

        /// <summary>
        /// 车辆长度 1：长箱货车 2：中型客车 3：大型货车4：小型轿车 5：小型货车 6：大型客车 7：其他
        /// </summary>
        [JsonProperty("vehicle_len")]
        public string VehicleLen { get; set; }

        /// <summary>
        /// 车辆状态 0：正常，1：套牌
        /// </summary>
        [JsonProperty("vehicle_state")]
        public string VehicleState { get; set; }

        /// <summary>
        /// 车辆结构化信息等级 1：没有结构化 2：车型结构化 3：四图结构化
        /// </summary>
        [JsonProperty("vehicle_info_level")]
        public string VehicleInfoLevel { get; set; }

        /// <summary>
        /// 车系 1：大众 2：宝马 3：奔驰 4：丰田 5：现代 6：起亚 7：日产 255：其他
        /// </summary>
        [JsonProperty("vehicle_logo")]
        public string VehicleLogo { get; set; }

        /// <summary>
        /// 主驾驶遮阳板 1：有 0：无
        /// </summary>
        [JsonProperty("pilot_sunvisor")]
        public string PilotSunvisor { get; set; }

        /// <summary>
        /// 副驾驶遮阳板 1：有 0：无
        /// </summary>
        [JsonProperty("vice_pilot_sunvisor")]
        public string VicePilotSunvisor { get; set; }

        /// <summary>
        /// 主驾驶安全带 1：有 0：无
        /// </summary>
        [JsonProperty("pilot_safe_belt")]
        public string PilotSafeBelt { get; set; }

        /// <summary>
        /// 副驾驶安全带 1：有 0：无
        /// </summary>
        [JsonProperty("vice_pilot_safe_belt")]
        public string VicePilotSafeBelt { get; set; }

        /// <summary>
        /// 子车系
        /// </summary>
        [JsonProperty("vehicle_sub_logo")]
        public string VehicleSubLogo { get; set; }

        /// <summary>
        /// 年款 1：2004 2：2005 3：2006 4：2007 5：2008
        /// </summary>
        [JsonProperty("vehicle_model")]
        public string VehicleModel { get; set; }

        /// <summary>
        /// 打电话 1：有 0：无
        /// </summary>
        [JsonProperty("uphone")]
        public string UsePhone { get; set; }

        /// <summary>
        /// 环保标志 1：有 0：无
        /// </summary>
        [JsonProperty("env_pro_sign")]
        public string EnvProSign { get; set; }

        /// <summary>
        /// 危险品标志 1：有 0：无
        /// </summary>
        [JsonProperty("dang_mark")]
        public string DangMark { get; set; }

        /// <summary>
        /// 车辆挂件 1：有 0：无
        /// </summary>
        [JsonProperty("pendant")]
        public string Pendant { get; set; }

        /// <summary>
        /// 摄像头编号
        /// </summary>
        [JsonProperty("tfs_id")]
        public string TfsId { get; set; }

        /// <summary>
        /// 图像路径 实体类包含多个图路径时，用分号隔开，顺序：远景，近景，车牌
        /// </summary>
        [JsonProperty("image_path")]
        public string ImagePath { get; set; }

        /// <summary>
        /// 号牌图片路径
        /// </summary>
        [JsonProperty("plate_image_path")]
        public string PlateImagePath { get; set; }

        /// <summary>
        /// 车辆图片数量
        /// </summary>
        [JsonProperty("picurl_num")]
        public string PicurlNum { get; set; }

        /// <summary>
        /// 大图小图列表
        /// </summary>
        [JsonProperty("veh_pic_url")]
        public List<string> VehPicUrl { get; set; }


    }
}
