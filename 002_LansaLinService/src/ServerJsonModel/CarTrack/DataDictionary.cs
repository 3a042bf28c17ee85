using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// 常用字典
    /// </summary>
    public class DataDictionary
    {

        /// <summary>
        /// 摄像头方向
        /// </summary>
        public Dictionary<string, string> SXTFX { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        public Dictionary<string, string> CPYS { get; set; }

        /// <summary>
        /// 号牌种类
        /// </summary>
        public Dictionary<string, string> HPZL { get; set; }

        /// <summary>
        /// 车身颜色
        /// </summary>
        public Dictionary<string, string> CSYS { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public Dictionary<string, string> CLLX { get; set; }

        /// <summary>
        /// 行驶方向
        /// </summary>
        public Dictionary<string, string> XSFX { get; set; }

        /// <summary>
        /// 角度
        /// </summary>
        public Dictionary<string, string> aqd { get; set; }

        /// <summary>
        /// 角度
        /// </summary>
        public Dictionary<string, string> zyb { get; set; }

        /// <summary>
        /// 角度
        /// </summary>
        public Dictionary<string, string> dsj { get; set; }
        #region 华尊车辆查询字典

        /// <summary>
        /// 华尊车辆类型
        /// </summary>
        public Dictionary<string, string> HZCLLX { get; set; }

        /// <summary>
        /// 华尊车辆颜色
        /// </summary>
        public Dictionary<string, string> HZCSYS { get; set; }

        /// <summary>
        /// 华尊车牌类型
        /// </summary>
        public Dictionary<string, string> HZCPLX { get; set; }

        /// <summary>
        /// 华尊车牌颜色
        /// </summary>
        public Dictionary<string, string> HZCPYS { get; set; }

        #endregion


        #region 交警接口-图片
        /// <summary>
        /// 车牌颜色
        /// </summary>
        public Dictionary<string, string> TPCPYS { get; set; }

        /// <summary>
        /// 行驶方向
        /// </summary>
        public Dictionary<string, string> TPXSFX { get; set; }

        /// <summary>
        /// 车牌类型
        /// </summary>
        public Dictionary<string, string> TPCPLX { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public Dictionary<string, string> TPCLLX { get; set; }
        /// <summary>
        /// 车身颜色
        /// </summary>
        public Dictionary<string, string> TPCSYS { get; set; }
        #endregion

        #region 交警接口-视频 
        /// <summary>
        /// 车牌颜色
        /// </summary>
        public Dictionary<string, string> HWCPYS { get; set; }

        /// <summary>
        /// 行驶方向
        /// </summary>
        public Dictionary<string, string> HWXSFX { get; set; }

        /// <summary>
        /// 车牌类型
        /// </summary>
        public Dictionary<string, string> HWCPLX { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public Dictionary<string, string> HWCLLX { get; set; }
        /// <summary>
        /// 车身颜色
        /// </summary>
        public Dictionary<string, string> HWCSYS { get; set; }
        #endregion



    }
}
