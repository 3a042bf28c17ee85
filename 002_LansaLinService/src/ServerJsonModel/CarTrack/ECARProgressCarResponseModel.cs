using Newtonsoft.Json;
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// 车辆轨迹进度
    /// </summary>
    public class ECARProgressCarResponseModel
    {
        /// <summary>
        /// 进度条
        /// </summary>
        public double progress { get; set; }

        /// <summary>
        /// 轨迹列表
        /// </summary>
        public List<ECARCarTrackModel> list { get; set; }

    }
}
