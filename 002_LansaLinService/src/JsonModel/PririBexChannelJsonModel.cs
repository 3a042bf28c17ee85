/*
 * Reply model putting a list of XHCameraInfo into Result beside the status fields.
 */
using System.Collections.Generic;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexChannelJsonModel : PririBexJsonBaseModel
    {
        public List<XHCameraInfo> Result { get; set; }
    }
}
