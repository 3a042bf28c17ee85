using System;
namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// Class CarTrackPage.
    /// </summary>
    public class CarTrackPage
    {
        /// <summary>
        /// 车辆多目标结果
        /// </summary>
        /// <value>The car tracks.</value>
        public TrackCarModel[] CarTracks { get; set; }
        /// <summary>
        /// 总条数
        /// </summary>
        /// <value>The total.</value>
        public Int64 Total { get; set; }
        /// <summary>
        /// 当前返回多目标车辆条数
        /// </summary>
        /// <value>The page number.</value>
        public Int64 PageNum { get; set; }
        /// <summary>
        /// 总页数
        /// </summary>
        /// <value>The total page.</value>
        public Int64 TotalPage { get; set; }
    }
}
