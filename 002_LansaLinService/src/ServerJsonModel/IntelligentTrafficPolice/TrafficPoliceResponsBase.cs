using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice
{
    /// <summary>
    /// 智慧交警响应Json基类（包括响应码和响应信息）
    /// </summary>
    public class TrafficPoliceResponsBase
    {
        /// <summary>
        /// 响应码（1为成功，-1为失败）
        /// </summary>
        [JsonProperty("retCode")]
        public string RetCode { get; set; }

        /// <summary>
        /// 响应结果信息
        /// </summary>
        [JsonProperty("meg")]
        public string Message { get; set; }
    }

    /// <summary>
    /// 智慧交警数据响应Json基类（包括响应码和响应信息以及响应数据）
    /// 需要接收响应数据的Json类可继承此类
    /// </summary>
    /// <typeparam name="DataType">响应数据类型</typeparam>
    public class TrafficPoliceDataResponsBase<DataType>: TrafficPoliceResponsBase
    {
        /// <summary>
        /// 响应数据
        /// </summary>
        [JsonProperty("data")]
        public DataType Data { get; set; }
    }
}
