using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack.TrafficPolice
{
    /// <summary>
    /// 响应模型
    /// </summary>
    public class TPResponseModel<T>
    {
        /// <summary>
        /// 请求结果状态码 0表示请求成功，非0为其他错误
        /// </summary>
        [JsonProperty("erroCode")]
        public int ErrorCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty("msg")]
        public string Msg { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }

        /// <summary>
        /// 返回数据内容
        /// </summary>
        [JsonProperty("results")]
        public T Results { get; set; }


    }
}
