using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTransportation
{
    /// <summary>
    /// 社会公共交通响应Json基类（包括返回码和返回信息）
    /// </summary>
    public class ResponseBaseModel<T>
    {
        /// <summary>
        /// 返回码
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        [JsonProperty("msg")]
        public string Msg { get; set; }

        /// <summary>
        /// 返回结果集
        /// </summary>
        [JsonProperty("results")]
        public T Results { get; set; }
    }
}
