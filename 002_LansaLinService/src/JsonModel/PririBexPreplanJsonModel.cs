/*
 * Plan reply: the status envelope plus a PreplanList of XHPlanManage and a separate data list of
 * XHCameraInfo.
 */
using LansaLin.Models;
using LansaLin.Models.Entities;
using System.Collections.Generic;

namespace LansaLin.Service.JsonModel
{
    public class PririBexPreplanJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 巡逻方案
        /// </summary>
        public List<XHPlanManage> PreplanList { get; set; }

        public List<XHCameraInfo> data { get; set; }
    }
}
