using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// 车辆信息
    /// </summary>
    public class ECARCarTrackModel
    {
        /// <summary>
        /// 特征 车辆品牌
        /// </summary>
        public string brandname { get; set; }

        /// <summary>
        /// 特征 上传图片路径
        /// </summary>
        public string firstpicpath { get; set; }

        /// <summary>
        /// 特征 匹配度
        /// </summary>
        public string match_num { get; set; }

        /// <summary>
        /// 特征 车牌ID：唯一ID 车辆追踪
        /// </summary>
        public string originalid { get; set; }

        /// <summary>
        /// 特征 通过时间
        /// </summary>
        public string passtime { get; set; }

        /// <summary>
        /// 特征 车牌颜色
        /// </summary>
        public string platecolor { get; set; }

        /// <summary>
        /// 特征 车牌
        /// </summary>
        public string platenumber { get; set; }

        /// <summary>
        /// 特征 第二张图片路径
        /// </summary>
        public string secondpicpath { get; set; }

        /// <summary>
        /// 车身颜色
        /// </summary>
        public string carscolor { get; set; }

    }
}
