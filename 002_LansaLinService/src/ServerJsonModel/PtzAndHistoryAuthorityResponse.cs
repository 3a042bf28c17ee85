/*
 * Holds a return code, a message and six string lists for history and PTZ access, each tied to its
 * JSON key by JsonProperty, so a C# name can differ from its key, as ListPtz does with "listPsz".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LansaLin.Entities.Entities;

namespace LansaLin.Service.ServerJsonModel
{
    public class PtzAndHistoryAuthorityResponse
    {
        /// <summary>
        /// RetCode is a string, so compare it as text.
        /// </summary>
        [JsonProperty("retCode")]
        public string RetCode { get; set; }
        [JsonProperty("msg")]
        public string Msg { get; set; }
        /// <summary>
        /// Json.NET leaves a list null, not empty, when its key is absent.
        /// </summary>
        [JsonProperty("listHistory")]
        public List<string> ListHistory { get; set; }
        /// <summary>
        /// 云台控制
        /// </summary>
        [JsonProperty("listPsz")]
        public List<string> ListPtz { get; set; }
        /// <summary>
        /// 组织机构下的云台控制列表
        /// </summary>
        [JsonProperty("OrglistPsz")]
        public List<string> OrglistPsz { get; set; }
        /// <summary>
        /// 平台下的云台控制列表
        /// </summary>
         [JsonProperty("PlatlistPsz")]
        public List<string> PlatlistPsz { get; set; }
        /// <summary>
        /// 组织机构下的视频回查列表
        /// </summary>
         [JsonProperty("OrglistHistory")]
        public List<string> OrglistHistory { get; set; }
        /// <summary>
        /// 平台下的视频回查列表
        /// </summary>
         [JsonProperty("PlatlistHistory")]
        public List<string> PlatlistHistory { get; set; }
    }
}
