/*
 * Request body for a HuaZun 1:N image search. It uses compact lowercase keys (stime, etime,
 * topnum, imagedata) instead of the snake_case keys of HzSearchByImageExModel, so the two are not
 * interchangeable on the wire. SearchType and Type choose the target kind and the input form, and
 * with ImageType 0 the image is sent encoded in ImageData.
 */
using Newtonsoft.Json;
using System;

namespace LansaLin.Service.ServerJsonModel.CarTrack.HuaZun
{
    /// <summary>
    /// 华尊1：N以图搜图实体模型
    /// </summary>
    public class HzSearchByImageModel
    {
        /// <summary>
        /// 搜索类型 0 人员搜索 1车辆搜索
        /// </summary>
        [JsonProperty("searchtype")]
        public int SearchType { get; set; }

        /// <summary>
        /// 搜索类型：0图片；1-结构化json
        /// </summary>
        [JsonProperty("type")]
        public int Type { get; set; }

        /// <summary>
        /// Serialized as "mode"; being a plain int, an unset value goes out as 0 under default
        /// serializer settings.
        /// </summary>
        [JsonProperty("mode")]
        public int Mode { get; set; }

        /// <summary>
        /// Serialized as "rectindex"; like Mode, it is 0 when never assigned.
        /// </summary>
        [JsonProperty("rectindex")]
        public int RectIndex { get; set; }

        /// <summary>
        /// 图像中目标的坐标
        /// </summary>
        [JsonProperty("objectsrectjson")]
        public string ObjectsRectJson { get; set; }

        /// <summary>
        /// String array under "targetjson"; if left null it is written as JSON null under default
        /// settings.
        /// </summary>
        [JsonProperty("targetjson")]
        public string[] TargetJson { get; set; }

        /// <summary>
        ///搜索开始时间
        /// </summary>
        [JsonProperty("stime")]
        public string StartTime { get; set; }

        /// <summary>
        /// 搜索结束时间
        /// </summary>
        [JsonProperty("etime")]
        public string EndTime { get; set; }

        /// <summary>
        /// 相似度，大于该值时才返回
        /// </summary>
        [JsonProperty("similarity")]
        public float Similarity { get; set; }

        /// <summary>
        /// 返回结果数量
        /// </summary>
        [JsonProperty("topnum")]
        public int TopNum { get; set; }

        /// <summary>
        /// 图像数据类型：0图像编码；1图像路径（暂不支持）
        /// </summary>
        [JsonProperty("imagetype")]
        public int ImageType { get; set; }
        /// <summary>
        /// 编码图像数据
        /// </summary>
        [JsonProperty("imagedata")]
        public string ImageData { get; set; }
    }
}
