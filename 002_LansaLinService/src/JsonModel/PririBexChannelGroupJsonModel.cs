/*
 * Channel group reply: the status envelope plus a paged camera result and a list of
 * XHCameraGroupInfo platforms.
 */
using System.Collections.Generic;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexChannelGroupJsonModel : PririBexJsonBaseModel
    {
        public XHCameraPageResult PageResult { get; set; }
        public List<XHCameraGroupInfo> PlatformList { get; set; }
    }
}
