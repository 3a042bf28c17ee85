namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    /// <summary>
    /// Image recognition result. Every field is a string, including code, count and the true/false
    /// flag ywhp, so callers compare text such as "200" or "true" rather than numbers or booleans.
    /// </summary>
    public class ImageIdentifyCarModel
    {
        /// <summary>
        /// 过车序号,用于标识当前车辆属于第几次进入取景范围
        /// </summary>
        public string gcxh { get; set; }

        /// <summary>
        /// 返回代码:
        ///"200"表示结果正常返回
        ///"505"图片无效
        ///"500"分析失败
        ///"205"开始处理
        ///"305"处理失败
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 本次返回的车辆图片的数量
        /// </summary>
        public string count { get; set; }

        /// <summary>
        /// 返回消息:
        ///"200"表示OK
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 业务处理标志：
        ///"1"表示检测到有车辆信息
        ///"5"表示画中画返回
        /// </summary>
        public string ywcl { get; set; }

        /// <summary>
        /// 该字段表示本次返回的车辆图片是否是画中画
        ///"false"表示不是
        ///"true"表示是
        /// </summary>
        public string ywhp { get; set; }

        /// <summary>
        /// 号牌种类
        /// </summary>
        public string hpzl { get; set; }

        /// <summary>
        /// 号牌号码
        /// </summary>
        public string hphm { get; set; }

        /// <summary>
        /// 号牌颜色
        /// </summary>
        public string hpys { get; set; }

        /// <summary>
        /// 车牌区域
        /// </summary>
        public string hpqy { get; set; }

        /// <summary>
        /// 车牌可信度
        /// </summary>
        public string hpkxd { get; set; }

        /// <summary>
        /// 车辆类型代码
        /// </summary>
        public string cllxdm { get; set; }

        /// <summary>
        /// 车辆类型名称
        /// </summary>
        public string cllx { get; set; }

        /// <summary>
        /// 车色代码
        /// </summary>
        public string csysdm { get; set; }

        /// <summary>
        /// 车色名称
        /// </summary>
        public string csys { get; set; }

        /// <summary>
        /// 车辆品牌代码
        /// </summary>
        public string ppdm { get; set; }

        /// <summary>
        /// 车辆品牌名称
        /// </summary>
        public string ppmc { get; set; }

        /// <summary>
        /// 车辆标志可信度
        /// </summary>
        public string kxd { get; set; }

        /// <summary>
        /// 车辆角度值
        /// </summary>
        public string aqd { get; set; }

        /// <summary>
        /// 横摆角
        /// </summary>
        public string zyb { get; set; }

        /// <summary>
        /// 俯仰角
        /// </summary>
        public string dsj { get; set; }

        /// <summary>
        /// 报警条数
        /// </summary>
        public string hbc { get; set; }

        /// <summary>
        /// 违章扣分
        /// </summary>
        public string wxpc { get; set; }

        /// <summary>
        /// 驾上硬纸
        /// </summary>
        public string jsywz { get; set; }

        /// <summary>
        /// 遮阳板位置
        /// </summary>
        public string ckwz { get; set; }

        /// <summary>
        /// 车辆结果信息生成时间
        /// </summary>
        public string jcsj { get; set; }

    }
}
