/*
 * Four integer box edges bound to obj_top, obj_left, obj_right and obj_bottom, the same keys
 * HzCarInfoModel uses.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack.HuaZun
{
    public class RectModel
    {
        [JsonProperty("obj_top")]
        public int ObjTop { get; set; }

        [JsonProperty("obj_left")]
        public int ObjLeft { get; set; }

        [JsonProperty("obj_right")]
        public int ObjRight { get; set; }

        [JsonProperty("obj_bottom")]
        public int ObjBottom { get; set; }
    }
}
