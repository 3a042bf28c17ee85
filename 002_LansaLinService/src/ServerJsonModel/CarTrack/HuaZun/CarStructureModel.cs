using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack.HuaZun
{
    /// <summary>
    /// 车辆结构
    /// </summary>
    public class CarStructureModel
    {
        /// <summary>
        /// 绝对过车开始时间
        /// </summary>
        [JsonProperty("abs_stime")]
        public string AbsStartTime { get; set; }

        /// <summary>
        /// 绝对过车结束时间
        /// </summary>
        [JsonProperty("abs_etime")]
        public string AbsEndTime { get; set; }

        /// <summary>
        /// 车身颜色
        /// </summary>
        [JsonProperty("car_body_color")]
        public string CarBodyColor { get; set; }

        /// <summary>
        /// 车身小类型
        /// </summary>
        [JsonProperty("car_body_small_type")]
        public string CarBodySmallType { get; set; }

        /// <summary>
        /// 车身类型
        /// </summary>
        [JsonProperty("car_body_type")]
        public string CarBodyType { get; set; }

        /// <summary>
        /// 车辆可信度
        /// </summary>
        [JsonProperty("car_confidence")]
        public string CarConfidence { get; set; }

        /// <summary>
        /// 车辆特征值
        /// </summary>
        [JsonProperty("car_feature")]
        public string CarFeature { get; set; }

        /// <summary>
        /// 车辆的号牌
        /// </summary>
        [JsonProperty("car_license")]
        public string CarLicense { get; set; }

        /// <summary>
        /// 车牌的颜色
        /// </summary>
        [JsonProperty("car_plate_color")]
        public string CarPlateColor { get; set; }

        /// <summary>
        /// 号牌类型
        /// </summary>
        [JsonProperty("car_plate_type")]
        public string CarPlateType { get; set; }

        /// <summary>
        /// 车辆的车系
        /// </summary>
        [JsonProperty("car_style_name")]
        public string CarStyleName { get; set; }

        /// <summary>
        /// Read as text under the key end_flag.
        /// </summary>
        [JsonProperty("end_flag")]
        public string EndFlag { get; set; }

        /// <summary>
        /// 挂件
        /// </summary>
        [JsonProperty("marker_drop")]
        public string MarkerDrop { get; set; }

        /// <summary>
        /// 主驾驶安全带
        /// </summary>
        [JsonProperty("marker_saftbelt")]
        public string MarkerSaftbelt { get; set; }

        /// <summary>
        /// 副驾驶安全带
        /// </summary>
        [JsonProperty("marker_saftbelt2")]
        public string MarkerSaftbelt2 { get; set; }

        /// <summary>
        /// 主驾驶遮阳板
        /// </summary>
        [JsonProperty("marker_sun")]
        public string MarkerSun { get; set; }

        /// <summary>
        /// 副驾驶遮阳板
        /// </summary>
        [JsonProperty("marker_sun2")]
        public string MarkerSun2 { get; set; }

        /// <summary>
        /// 标记年检
        /// </summary>
        [JsonProperty("marker_tag")]
        public string MarkerTag { get; set; }

        /// <summary>
        /// 车窗标记
        /// </summary>
        [JsonProperty("marker_window")]
        public string MarkerWindow { get; set; }

        /// <summary>
        /// 查询结果的主键标识
        /// </summary>
        [JsonProperty("mid")]
        public string Mid { get; set; }

        /// <summary>
        /// 结果集矩形
        /// </summary>
        [JsonProperty("rect_car")]
        public string RectCar { get; set; }

        /// <summary>
        /// Plate rectangle, kept as a raw string.
        /// </summary>
        [JsonProperty("rect_carplate")]
        public string RectCarPlate { get; set; }

        /// <summary>
        /// Driver rectangle, kept as a raw string.
        /// </summary>
        [JsonProperty("rect_driver")]
        public string RectDriver { get; set; }

        /// <summary>
        /// Second rectangle of the driver kind, kept as a raw string.
        /// </summary>
        [JsonProperty("rect_driver2")]
        public string RectDriver2 { get; set; }

        /// <summary>
        /// 相对过车开始时间
        /// </summary>
        [JsonProperty("relative_stime")]
        public string RelativeStartTime { get; set; }

        /// <summary>
        /// 相对过车结束时间
        /// </summary>
        [JsonProperty("relative_etime")]
        public string RelativeEndTime { get; set; }

        /// <summary>
        /// 使用电话
        /// </summary>
        [JsonProperty("use_phone")]
        public int UsePhone { get; set; }

        /// <summary>
        /// 整体高度
        /// </summary>
        [JsonProperty("whole_height")]
        public int WholeHeight { get; set; }

        /// <summary>
        /// 整体宽度
        /// </summary>
        [JsonProperty("whole_width")]
        public int WholeWidth { get; set; }

        /// <summary>
        /// 车牌 车系
        /// </summary>
        [JsonIgnore]
        public string DisplayPath => !string.IsNullOrEmpty(CarLicense) ? CarLicense : CarStyleName;
    }
}
