using System;
using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Models
{
    /// <summary>
    /// 人员信息
    /// </summary>
   public class PersonInfo
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name;
        /// <summary>
        /// 性别
        /// </summary>
        public INFODICTIONARY Sex;
        /// <summary>
        /// 年龄
        /// </summary>
        public string Age;
        /// <summary>
        /// 动作
        /// </summary>
        public INFODICTIONARY Action;
        /// <summary>
        /// Each Text field here holds the display or free-text form of the dictionary field above
        /// it, for when no dictionary entry matches.
        /// </summary>
        public string ActionText;
        /// <summary>
        /// 体态
        /// </summary>
        public INFODICTIONARY BodyType;
        public string BodyTypeText;
        /// <summary>
        /// 身高
        /// </summary>
        public INFODICTIONARY Stature;
        public string StatureText;
        /// <summary>
        /// 肤色
        /// </summary>
        public INFODICTIONARY Complexion;
        public string ComplexionText;
        /// <summary>
        /// 脸型
        /// </summary>
        public INFODICTIONARY BodySurface;
        public string BodySurfaceText;
        /// <summary>
        /// 服装样式
        /// </summary>
        public INFODICTIONARY ClothesModels;
        public string ClothesModelsText;
        /// <summary>
        /// 袖长
        /// </summary>
        public INFODICTIONARY SleevesLength;
        public string SleevesLengthText;
        /// <summary>
        /// 领型
        /// </summary>
        public INFODICTIONARY Collar;
        public string CollarText;
        /// <summary>
        /// 服装颜色
        /// </summary>
        public INFODICTIONARY ClothesColour;
        /// <summary>
        /// The Text fields use "Color" while the dictionary fields use "Colour", so the two
        /// spellings have to be matched by hand.
        /// </summary>
        public string ClothesColorText;
        /// <summary>
        /// 服装特征
        /// </summary>
        public INFODICTIONARY ClothesFeature;
        public string ClothesFeatureText;
        /// <summary>
        /// 裤子款式
        /// </summary>
        public INFODICTIONARY PantsType;
        public string PantsTypeText;
        /// <summary>
        /// 裤子长短
        /// </summary>
        public INFODICTIONARY PantsLength;
        public string PantsLengthText;
        /// <summary>
        /// 裤子颜色
        /// </summary>
        public INFODICTIONARY PantsColour;
        public string PantsColorText;
        /// <summary>
        /// 头发样式
        /// </summary>
        public INFODICTIONARY Hairstyle;
        public string HairstyleText;
        /// <summary>
        /// 头发颜色
        /// </summary>
        public INFODICTIONARY HairstyleColour;
        public string HairstyleColorText;
        /// <summary>
        /// 眼镜
        /// </summary>
        public INFODICTIONARY Glasses;
        public string GlassesText;
        /// <summary>
        /// 帽子
        /// </summary>
        public INFODICTIONARY Hat;
        public string HatText;
        /// <summary>
        /// 围巾
        /// </summary>
        public INFODICTIONARY Scarf;
        public string ScarfText;
        /// <summary>
        /// 随身物品
        /// </summary>
        public INFODICTIONARY Package;
        public string PackageText;
        /// <summary>
        /// 鞋子样式
        /// </summary>
        public INFODICTIONARY ShoeType;
        public string ShoeTypeText;
        /// <summary>
        /// 鞋子颜色
        /// </summary>
        public INFODICTIONARY ShoeColour;
        public string ShoeColorText;
        /// <summary>
        /// 编号
        /// </summary>
        public string Code;
        /// <summary>
        /// 身份证号
        /// </summary>
        public string IDNo;
        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName;
        /// <summary>
        /// 人员类型
        /// </summary>
        public INFODICTIONARY Type;
        public string TypeText;
        
    }
}
