/*
 * Envelope for control-data replies. TPTrafficManageModel holds a message, a status string and a
 * TrafficeManageData page, and that page carries paging counters, a flag and the TrafficManage
 * rows.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.CarTrack.TrafficPolice
{
    /// <summary>
    /// 响应管控数据模型
    /// </summary>
    public class TPTrafficManageModel
    {
        public string mes { get; set; }

        public string retCode { get; set; }

        public TrafficeManageData data { get; set; }
    }


    /// <summary>
    /// 数据
    /// </summary>
    public class TrafficeManageData
    {
        public int pageCount { get; set; }

        public string flag { get; set; }

        public int totalSize { get; set; }

        public int pageIndex { get; set; }

        public int pageSize { get; set; }

        /// <summary>
        /// Stays null when the reply omits resultList.
        /// </summary>
        public List<TrafficManage> resultList { get; set; }
    }
}
