/*
 * Shared ECAR request header holding a message type and a user name, both null until set.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    public class ECARBaseRequestModel
    {
        /// <summary>
        /// 请求类型
        /// </summary>
        public string MsgType { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string usr { get; set; }

    }
}
