using Newtonsoft.Json;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// Not derived from PririBexJsonBaseModel; explicit names bind lowercase retCode, msg and data
    /// keys, and RetCode stays null when absent.
    /// </summary>
    public class PririBexJsonDataBaseModel<T>
    {
        [JsonProperty(PropertyName = "retCode")]
        public string RetCode { get; set; }

        [JsonProperty(PropertyName = "msg")]
        public string Msg { get; set; }

        [JsonProperty(PropertyName = "data")]
        public T Data { get; set; }

    }
}
