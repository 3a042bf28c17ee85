/*
 * Describes one stop on a route: its index, its name, and the lines passing it as a single string,
 * bound to lower-camel JSON keys.
 */
using System;
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTransportation
{
    public class LineInfoJsonModel
    {
        /// <summary>
        /// 站点序号
        /// </summary>
        [JsonProperty("index")]
        public int Index { get; set; }

        /// <summary>
        /// 站点名称
        /// </summary>
        [JsonProperty("stationName")]
        public string StationName { get; set; }

        /// <summary>
        /// 经过的路线
        /// </summary>
        [JsonProperty("lines")]
        public string Lines { get; set; }
    }
}
