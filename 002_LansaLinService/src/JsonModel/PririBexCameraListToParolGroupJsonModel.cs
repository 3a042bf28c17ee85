/*
 * Request or reply model that adds a UserId and a list of XHChannelToPatrolGroup entries to the
 * status envelope.
 */
using System.Collections.Generic;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexCameraListToParolGroupJsonModel : PririBexJsonBaseModel
    {
        public string UserId { get; set; }
        public List<XHChannelToPatrolGroup> info { get; set; }
    }
}
