namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// 车辆属性描述
    /// </summary>
    public class CarInfoModel
    {
        /// <summary>
        /// 车牌号码
        /// </summary>
        /// <value>The cphm.</value>
        public string CPHM { get; set; }
        /// <summary>
        /// 车辆品牌
        /// </summary>
        /// <value>The clpp.</value>
        public string CLPP { get; set; }
        /// <summary>
        /// The cpys
        /// </summary>
        public string CPYS { get; set; }
        /// <summary>
        /// 号牌种类
        /// </summary>
        /// <value>The hpzl.</value>
        public string HPZL { get; set; }
        /// <summary>
        /// 车身颜色
        /// </summary>
        public string CSYS { get; set; }
        /// <summary>
        /// 品牌及车型名称
        /// </summary>
        /// <value>The cllx.</value>
        public string CLLX { get; set; }
        /// <summary>
        /// 主/副驾驶系安全带
        /// </summary>
        /// <value>The safebelt.</value>
        public string SAFEBELT { get; set; }
        /// <summary>
        /// 遮阳板
        /// </summary>
        /// <value>The sunvisor.</value>
        public string SUNVISOR { get; set; }
        /// <summary>
        /// 驾驶员手机
        /// </summary>
        /// <value>The cellphone.</value>
        public string CELLPHONE { get; set; }
        /// <summary>
        /// 车牌速度
        /// </summary>
        /// <value>The cpsd.</value>
        public string CPSD { get; set; }
    }
}
