using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// Common reply fields. ErrorCode is an int, so a reply that omits it reads as 0.
    /// </summary>
    public class ECARBaseResponseModel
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
    }
}
