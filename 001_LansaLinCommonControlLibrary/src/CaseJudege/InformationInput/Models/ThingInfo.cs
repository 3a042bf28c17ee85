using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Models
{
    /// <summary>
    /// 物品基本信息
    /// </summary>
   public class ThingInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 详细名称
        /// </summary>
        public string DetailName;
        //编号
        public string ThingNumber;
        /// <summary>
        /// 物品类别
        /// </summary>
        public INFODICTIONARY ThingCatagory;
        /// <summary>
        /// 物品性质
        /// </summary>
        public INFODICTIONARY ThingFeature;
        /// <summary>
        /// 描述
        /// </summary>
        public string ThingDescirption;
        /// <summary>
        /// 物品类别
        /// </summary>
        public string ThingCatagoryText;
        /// <summary>
        /// 物品性质
        /// </summary>
        public string ThingFeatureText;
    }
}
