/*
 * Filter and paging criteria for vehicle-pass queries: SEARCHTYPE picks the source library, and
 * the other strings narrow the results by plate, vehicle attributes and camera.
 */
using System;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// 条件查询实体模型
    /// </summary>
    public class QueryTrackCarModel
    {
        /// <summary>
        /// 1表示使用相性库里面查询
        /// 2表示使用视频库里面查询
        /// 3表示微卡口
        /// </summary>
        public string SEARCHTYPE { get; set; }

        public string CPHM { get; set; }
        public string CPYS { get; set; }
        public string CLPP { get; set; }
        public string HPZL { get; set; }
        public string CSYS { get; set; }
        public string CLLX { get; set; }
        public string SXTBH { get; set; }
        public string KKMC { get; set; }
        /// <summary>
        /// Start and end are DateTime, not strings; if unassigned they stay DateTime.MinValue.
        /// </summary>
        public DateTime STRATTIME { get; set; }
        public DateTime ENDTIME { get; set; }
        public Int64 CURRENTPAGE { get; set; }
        public int PAGESIZE { get; set; }
    }
}
