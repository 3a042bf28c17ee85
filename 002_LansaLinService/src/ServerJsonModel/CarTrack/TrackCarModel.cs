using System;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// 过车信息
    /// </summary>
    public class TrackCarModel : CarInfoModel
    {
        /// <summary>
        /// 行驶方向
        /// </summary>
        public string XSFX { get; set; }

        /// <summary>
        /// 车道编号
        /// </summary>
        public string CDBH { get; set; }
        /// <summary>
        /// 摄像头编号
        /// </summary>
        public string SXTBH { get; set; }
        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime JLSJ { get; set; }
        /// <summary>
        /// 摄像头名称
        /// </summary>
        public string SXTMC { get; set; }

        /// <summary>
        /// 照片1
        /// </summary>
        public string ZPLJ1 { get; set; }
        /// <summary>
        /// 照片2
        /// </summary>
        public string ZPLJ2 { get; set; }
        /// <summary>
        /// 照片3
        /// </summary>
        public string ZPLJ3 { get; set; }
        /// <summary>
        /// 照片4
        /// </summary>
        public string ZPLJ4 { get; set; }

    }
}
