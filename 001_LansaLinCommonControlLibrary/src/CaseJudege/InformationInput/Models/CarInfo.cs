using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Models
{
    /// <summary>
    /// 车辆信息
    /// </summary>
    public class CarInfo
    {
        /// <summary>
        /// 号牌号码
        /// </summary>
        public string LicensePlateNumber;

        /// <summary>
        /// 编号
        /// </summary>
        public string Code;

        /// <summary>
        /// 车辆类型
        /// </summary>
        public INFODICTIONARY CarType;

        /// <summary>
        /// 车辆性质
        /// </summary>
        public INFODICTIONARY CarFeature;

        /// <summary>
        /// 车辆种类
        /// </summary>
        public INFODICTIONARY CarCatagory;

        /// <summary>
        /// 号牌种类
        /// </summary>
        public INFODICTIONARY LicensePlateType;

        /// <summary>
        /// 号牌颜色
        /// </summary>
        public INFODICTIONARY LicensePlateBlock;

        /// <summary>
        /// 车辆颜色
        /// </summary>
        public INFODICTIONARY CarColor;

        /// <summary>
        /// 车辆行为
        /// </summary>
        public INFODICTIONARY CarBehavior;

        /// <summary>
        /// 车辆所在区域
        /// </summary>
        public INFODICTIONARY CarRegion;

        /// <summary>
        /// 厂商
        /// </summary>
        public INFODICTIONARY CarManufacturer;

        /// <summary>
        /// 车辆描述
        /// </summary>
        public string CarDescrible;

        /// <summary>
        /// 贴膜信息
        /// </summary>
        public INFODICTIONARY CarFilm;

        /// <summary>
        /// Each Text field goes with the dictionary field of the same root; when no dictionary
        /// value is set, this text stands in for it.
        /// </summary>
        public string CarTypeText;
        public string CarFeatureText;
        public string CarCatagoryText;
        public string LicensePlateTypeText;
        public string LicensePlateBlockText;
        public string CarColorText;
        public string CarBehaviorText;
        public string CarRegionText;
        public string CarManufacturerText;
        public string CarFilmText;
    }
}
