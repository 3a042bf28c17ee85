using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// Vehicle attributes shared by the add-task request and the recognition reply. All are
    /// strings, so codes and the similarity value travel as text with no numeric parsing here.
    /// </summary>
    public abstract class ECARBaseCarModel
    {
        /// <summary>
        /// 车辆品牌名
        /// </summary>
        public string clpp { get; set; }

        /// <summary>
        /// 车辆号牌
        /// </summary>
        public string hphm { get; set; }

        /// <summary>
        /// 车辆号牌种类
        /// </summary>
        public string hpzl { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        public string hpys { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public string cllx { get; set; }

        /// <summary>
        /// 车辆颜色
        /// </summary>
        public string csys { get; set; }

        /// <summary>
        /// 车辆品牌代码
        /// </summary>
        public string ppdm { get; set; }

        /// <summary>
        /// 子车品代码
        /// </summary>
        public string zppdm { get; set; }

        /// <summary>
        /// 相似度
        /// </summary>
        public string clppzxd { get; set; }
    }
}
