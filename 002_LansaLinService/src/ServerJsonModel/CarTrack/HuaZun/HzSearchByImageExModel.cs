using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack.HuaZun
{
    /// <summary>
    /// 华尊以图搜图 实体
    /// </summary>
    public class HzSearchByImageExModel
    {
        /// <summary>
        /// 图像中目标的坐标数据
        /// </summary>
        [JsonProperty("objects_rect_json")]
        public string ObjectsRectJson { get; set; }

        /// <summary>
        /// 目标的结构化信息数据
        /// </summary>
        [JsonProperty("car_features_json")]
        public string[] CarFeaturesJson { get; set; }

        /// <summary>
        /// 搜索开始时间
        /// </summary>
        [JsonProperty("start_time")]
        public string StartTime { get; set; }

        /// <summary>
        /// 搜索结束时间
        /// </summary>
        [JsonProperty("end_time")]
        public string EndTime { get; set; }

        /// <summary>
        /// 相似度，大于该值时才返回
        /// </summary>
        [JsonProperty("similarity")]
        public float Similarity { get; set; }

        /// <summary>
        /// 返回结果数量
        /// </summary>
        [JsonProperty("top_num")]
        public int TopNum { get; set; }
    }
}
