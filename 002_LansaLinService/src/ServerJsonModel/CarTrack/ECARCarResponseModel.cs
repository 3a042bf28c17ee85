using Newtonsoft.Json;
using System;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// Recognition reply that repeats the error fields of the base response instead of inheriting
    /// them, because it already derives from the vehicle model. Unlike clppzxd, hphmzxd is an int.
    /// </summary>
    public class ECARCarResponseModel : ECARBaseCarModel
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorDesc { get; set; }

        /// <summary>
        /// 操作标识
        /// </summary>
        public string MsgType { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// 号牌号码置信度
        /// </summary>
        public int hphmzxd { get; set; }
    }
}
