using Newtonsoft.Json;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// Like PririBexJsonDataBaseModel, but the payload is read from Body instead of data.
    /// </summary>
    public class PririBexJsonDataBaseModelBody<T>
    {
        [JsonProperty(PropertyName = "retCode")]
        public string RetCode { get; set; }

        [JsonProperty(PropertyName = "msg")]
        public string Msg { get; set; }

        [JsonProperty(PropertyName = "Body")]
        public T Body { get; set; }
    }
}
