using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack.HuaZun
{
    /// <summary>
    /// 华尊接口返回响应结果
    /// </summary>
    public class HzResponseBaseModel<T>
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// 消息结果
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// 业务数据
        /// </summary>
        [JsonProperty("results")]
        public T Results { get; set; }


    }
}
