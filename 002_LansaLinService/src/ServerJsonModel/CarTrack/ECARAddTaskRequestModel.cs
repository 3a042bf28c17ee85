/*
 * Request body for adding an ECAR task. It inherits the vehicle attribute strings of
 * ECARBaseCarModel and adds user, message type, area, selection coordinates, time window, camera
 * mode, image path and checkpoint list. Without any other assignment, MsgType starts as "AddTask",
 * qybhs as an empty string and taskflag as "0". The constructor fills only part of this, so
 * callers set the remaining fields afterwards.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    public class ECARAddTaskRequestModel : ECARBaseCarModel
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string usr { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public string MsgType { get; set; } = "AddTask";

        /// <summary>
        /// 区域块
        /// </summary>
        public string qybhs { get; set; } = "";

        /// <summary>
        /// 框选坐标（多个坐标用|隔开）
        /// </summary>
        public string featureroi { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string starttime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endtime { get; set; }

        /// <summary>
        /// 是否多摄像头模式（0：表示原单摄像头模式，1：多摄像头）默认是“0”
        /// </summary>
        public string taskflag { get; set; } = "0";

        /// <summary>
        /// 图片地址
        /// </summary>
        public string srcurl { get; set; }

        /// <summary>
        ///  目标抓拍的kkbh，多个kkbh用“|”隔开，必填。
        ///（如果遇到“,”，就用“1|2|3”表示；
        ///      如果遇到“-”，就用“1|2|3|4|5”表示
        ///      如果遇到单独的，就直接用“1”表示）
        /// </summary>
        public string kkbhs { get; set; }

        /// <summary>
        /// Sets only the time window, selection coordinates, image path and camera mode; usr, kkbhs
        /// and every inherited vehicle field stay null until assigned after construction.
        /// </summary>
        public ECARAddTaskRequestModel(string starttime,
            string endtime,
            string featureroi,
            string srcurl,
            string taskflag = "0"
            )
        {
            this.starttime = starttime;
            this.endtime = endtime;
            this.featureroi = featureroi;
            this.srcurl = srcurl;
            // Leaving taskflag out keeps "0", but passing null explicitly overwrites the
            // property's "0" initializer with null.
            this.taskflag = taskflag;
        }


    }
}
