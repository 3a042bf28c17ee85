/*
 * User reply: a SessionId plus an XHUserInfo that JsonProperty binds to the JSON key data.
 */
using Newtonsoft.Json;
using LansaLin.Models.Entities;


namespace LansaLin.Service.JsonModel
{
    public class PririBexUserJsonModel : PririBexJsonBaseModel
    {
        public string SessionId { get; set; }

        [JsonProperty(PropertyName = "data")]
        public XHUserInfo UserInfo { get; set; }
    }
}
