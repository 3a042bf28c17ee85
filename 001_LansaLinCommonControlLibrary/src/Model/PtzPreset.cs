/*
 * A preset entry that Newtonsoft.Json maps under the property names Index, Name and Reserve.
 */
using System;
using Newtonsoft.Json;

namespace LansaLin.CommonControlLibrary.Model
{
    public class PtzPreset
    {
        /// <summary>
        /// 索引
        /// </summary>
        [JsonProperty("Index")]
        public int Index { get; set; }

        /// <summary>
        /// 预置位名字
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("Reserve")]
        public string Reserve { get; set; }
    }
}
