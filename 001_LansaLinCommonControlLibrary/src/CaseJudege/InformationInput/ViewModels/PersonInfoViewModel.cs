/*
 * Holds the descriptive attributes of one person for data binding, and converts them to and from
 * two storage shapes. Most attributes pair an INFODICTIONARY value with a display text. Setting
 * the dictionary value copies its detail into the text, and the text can also hold free input that
 * matches no dictionary entry. FromInfoMemberEntity turns stored codes back into dictionary values
 * through SetProValue and keeps unknown codes as free text; ToInfoMemberEntity writes back either
 * the code or the text. Every property change except Description's own makes the constructor's
 * handler rebuild Description from ToString, which joins the non-blank string properties.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Models;
using LansaLin.CommonControlLibrary.Common.InfoDictionary;
using LansaLin.Entities;
using LansaLin.Models.Entities;

namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.ViewModels
{
    /// <summary>
    /// 人员信息
    /// </summary>
    public class PersonInfoViewModel : ViewModelBase, ICloneable
    {
        #region prop
        /// <summary>
        /// 姓名
        /// </summary>
        public const string NamePropertyName = "Name";
        /// <summary>
        /// Backing field for Name. InfoMember stores it in ryxm, and it is one of the strings
        /// ToString joins into Description.
        /// </summary>
        private string name = null;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // An unchanged value returns before notifying, so Description is not rebuilt for
                // it.
                if (name == value)
                    return;
                name = value;
                RaisePropertyChanged(NamePropertyName);
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public const string SexPropertyName = "Sex";
        /// <summary>
        /// Sex is read from ryxb by a direct dictionary lookup rather than through SetProValue. So
        /// it has no free-text fallback and is written back only as INFODICTIONARY.ToCode(Sex).
        /// </summary>
        private INFODICTIONARY sex = null;
        /// <summary>
        /// 性别
        /// </summary>
        public INFODICTIONARY Sex
        {
            get
            {
                return sex;
            }
            set
            {
                // An equal value, compared with ==, returns before notifying or touching SexText.
                if (sex == value)
                    return;
                sex = value;
                // The notification for Sex goes out before SexText is updated, so a listener
                // reacting to Sex still reads the old SexText.
                RaisePropertyChanged(SexPropertyName);
                // Assigning null keeps the previous SexText, so the text can outlive the value it
                // came from; the other dictionary-backed setters below behave the same way.
                if (value != null)
                    SexText = value.detail;
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public string SexText { get => GetProperty(() => SexText); set => SetProperty(() => SexText, value); }

        /// <summary>
        /// 年龄
        /// </summary>
        public const string AgePropertyName = "Age";
        /// <summary>
        /// Age is plain text. It is read from rynn and written back unchanged.
        /// </summary>
        private string age = null;
        /// <summary>
        /// 年龄
        /// </summary>
        public string Age
        {
            get
            {
                return age;
            }
            set
            {
                if (age == value)
                    return;
                age = value;
                RaisePropertyChanged(AgePropertyName);
            }
        }

        /// <summary>
        /// 动作
        /// </summary>
        public const string ActionPropertyName = "ActionText";
        /// <summary>
        /// FromInfoMemberEntity fills this field by reference from ryxwcz under kind 行为特征. That
        /// bypasses the Action setter and its notification.
        /// </summary>
        private INFODICTIONARY action = null;
        /// <summary>
        /// 动作
        /// </summary>
        public INFODICTIONARY Action
        {
            get
            {
                return action;
            }
            set
            {
                if (action == value)
                    return;
                action = value;
                // A literal is used because ActionPropertyName holds "ActionText", which names the
                // text property and not this one.
                RaisePropertyChanged("Action");
                if (value != null)
                    ActionText = value.detail;
            }
        }

        /// <summary>
        /// Holds either the detail of Action or free text. ToInfoMemberEntity stores it in ryxwcz
        /// only when Action yields no code.
        /// </summary>
        private string _actionText = null;

        /// <summary>
        /// 动作
        /// </summary>
        public string ActionText
        {
            get
            {
                return _actionText;
            }
            set
            {
                _actionText = value;
                // This setter raises without comparing old and new values, so even an identical
                // assignment triggers a Description rebuild. The other field-backed text setters
                // below do the same.
                RaisePropertiesChanged(ActionPropertyName);
            }
        }

        /// <summary>
        /// 体型
        /// </summary>
        public const string BodyTypePropertyName = "BodyType";
        /// <summary>
        /// FromInfoMemberEntity fills this field from rytx under kind 体型, writing it directly
        /// rather than through the BodyType setter.
        /// </summary>
        private INFODICTIONARY bodyType = null;
        /// <summary>
        /// 体型
        /// </summary>
        public INFODICTIONARY BodyType
        {
            get
            {
                return bodyType;
            }
            set
            {
                if (bodyType == value)
                    return;
                bodyType = value;
                RaisePropertyChanged(BodyTypePropertyName);
                if (value != null)
                    BodyTypeText = value.detail;
            }
        }
        /// <summary>
        /// Holds free text or the BodyType detail. It is the value written to rytx when BodyType
        /// gives no code.
        /// </summary>
        private string _bodyTypeText = null;

        /// <summary>
        /// 体型
        /// </summary>
        public string BodyTypeText
        {
            get
            {
                return _bodyTypeText;
            }
            set
            {
                _bodyTypeText = value;
                RaisePropertiesChanged("BodyTypeText");
            }
        }

        /// <summary>
        /// One list shared by every instance, built once when the type is first used. It starts
        /// with two fixed entries, and anything added to it is seen by all readers.
        /// </summary>
        public static List<INFODICTIONARY> BodyTypeDataDic = new List<INFODICTIONARY>
        {
            new INFODICTIONARY{ code="01",detail="测试1"},
            new INFODICTIONARY{ code="02",detail="测试2"}
        };

        /// <summary>
        /// 身高
        /// </summary>
        public const string StaturePropertyName = "Stature";
        /// <summary>
        /// Maps to rysg under kind 身高, with StatureText as its text companion.
        /// </summary>
        private INFODICTIONARY stature = null;
        /// <summary>
        /// 身高
        /// </summary>
        public INFODICTIONARY Stature
        {
            get
            {
                return stature;
            }
            set
            {
                if (stature == value)
                    return;
                stature = value;
                RaisePropertyChanged(StaturePropertyName);
                if (value != null)
                    StatureText = value.detail;
            }
        }
        /// <summary>
        /// Written to rysg when Stature yields no code.
        /// </summary>
        private string _statureText = null;

        /// <summary>
        /// 身高
        /// </summary>
        public string StatureText
        {
            get
            {
                return _statureText;
            }
            set
            {
                _statureText = value;
                RaisePropertiesChanged("StatureText");
            }
        }

        /// <summary>
        /// 肤色
        /// </summary>
        public const string ComplexionPropertyName = "Complexion";
        /// <summary>
        /// Maps to ryfus under kind 肤色.
        /// </summary>
        private INFODICTIONARY complexion = null;
        /// <summary>
        /// 肤色
        /// </summary>
        public INFODICTIONARY Complexion
        {
            get
            {
                return complexion;
            }
            set
            {
                if (complexion == value)
                    return;
                complexion = value;
                RaisePropertyChanged(ComplexionPropertyName);
                if (value != null)
                    ComplexionText = value.detail;
            }
        }
        /// <summary>
        /// Written to ryfus when Complexion yields no code.
        /// </summary>
        private string _complexionText = null;

        /// <summary>
        /// 肤色
        /// </summary>
        public string ComplexionText
        {
            get
            {
                return _complexionText;
            }
            set
            {
                _complexionText = value;
                RaisePropertiesChanged("ComplexionText");
            }
        }

        /// <summary>
        /// 体表
        /// </summary>
        public const string BodySurfacePropertyName = "BodySurface";
        /// <summary>
        /// Maps to rytb under kind 体表特征.
        /// </summary>
        private INFODICTIONARY bodySurface = null;
        /// <summary>
        /// 体表
        /// </summary>
        public INFODICTIONARY BodySurface
        {
            get
            {
                return bodySurface;
            }
            set
            {
                if (bodySurface == value)
                    return;
                bodySurface = value;
                RaisePropertyChanged(BodySurfacePropertyName);
                if (value != null)
                    BodySurfaceText = value.detail;
            }
        }
        /// <summary>
        /// Written to rytb when BodySurface yields no code.
        /// </summary>
        private string _bodySurfaceText = null;

        /// <summary>
        /// 体表
        /// </summary>
        public string BodySurfaceText
        {
            get
            {
                return _bodySurfaceText;
            }
            set
            {
                _bodySurfaceText = value;
                RaisePropertiesChanged("BodySurfaceText");
            }
        }

        /// <summary>
        /// 上衣款式
        /// </summary>
        public const string ClothesModelsPropertyName = "ClothesModels";
        /// <summary>
        /// Maps to rysyks under kind 上衣款式.
        /// </summary>
        private INFODICTIONARY clothesModels = null;
        /// <summary>
        /// 上衣款式
        /// </summary>
        public INFODICTIONARY ClothesModels
        {
            get
            {
                return clothesModels;
            }
            set
            {
                if (clothesModels == value)
                    return;
                clothesModels = value;
                RaisePropertyChanged(ClothesModelsPropertyName);
                if (value != null)
                    ClothesModelsText = value.detail;
            }
        }
        /// <summary>
        /// Written to rysyks when ClothesModels yields no code.
        /// </summary>
        private string _clothesModelsText = null;

        /// <summary>
        /// 上衣款式
        /// </summary>
        public string ClothesModelsText
        {
            get
            {
                return _clothesModelsText;
            }
            set
            {
                _clothesModelsText = value;
                RaisePropertiesChanged("ClothesModelsText");
            }
        }

        /// <summary>
        /// 袖长
        /// </summary>
        public const string SleevesLengthPropertyName = "SleevesLength";
        /// <summary>
        /// Maps to rysycd and is looked up under kind 上衣长度.
        /// </summary>
        private INFODICTIONARY sleevesLength = null;
        /// <summary>
        /// 袖长
        /// </summary>
        public INFODICTIONARY SleevesLength
        {
            get
            {
                return sleevesLength;
            }
            set
            {
                if (sleevesLength == value)
                    return;
                sleevesLength = value;
                RaisePropertyChanged(SleevesLengthPropertyName);
                // From here on the setters test the field after assignment instead of value. The
                // two are equal at that point, so the behaviour matches the setters above.
                if (sleevesLength != null)
                    SleevesLengthText = sleevesLength.detail;
            }
        }
        /// <summary>
        /// 袖长
        /// </summary>
        public string SleevesLengthText { get => GetProperty(() => SleevesLengthText); set => SetProperty(() => SleevesLengthText, value); }

        /// <summary>
        /// 衣领
        /// </summary>
        public const string CollarPropertyName = "Collar";
        /// <summary>
        /// Maps to ryyl under kind 衣领.
        /// </summary>
        private INFODICTIONARY collar = null;
        /// <summary>
        /// 衣领
        /// </summary>
        public INFODICTIONARY Collar
        {
            get
            {
                return collar;
            }
            set
            {
                if (collar == value)
                    return;
                collar = value;
                RaisePropertyChanged(CollarPropertyName);
                if (collar != null)
                    CollarText = collar.detail;
            }
        }
        /// <summary>
        /// 衣领
        /// </summary>
        public string CollarText { get => GetProperty(() => CollarText); set => SetProperty(() => CollarText, value); }
        /// <summary>
        /// 上衣颜色
        /// </summary>
        public const string ClothesColourPropertyName = "ClothesColour";
        /// <summary>
        /// Maps to rysyys under kind 上衣颜色. Its text property is spelled ClothesColorText, and
        /// SetProValue must receive that exact spelling.
        /// </summary>
        private INFODICTIONARY clothesColour = null;

        /// <summary>
        /// 上衣颜色
        /// </summary>
        public INFODICTIONARY ClothesColour
        {
            get
            {
                return clothesColour;
            }
            set
            {
                if (clothesColour == value)
                    return;
                clothesColour = value;
                RaisePropertyChanged(ClothesColourPropertyName);
                if (clothesColour != null)
                    ClothesColorText = clothesColour.detail;
            }
        }
        /// <summary>
        /// 上衣颜色
        /// </summary>
        public string ClothesColorText { get => GetProperty(() => ClothesColorText); set => SetProperty(() => ClothesColorText, value); }

        /// <summary>
        /// 上衣特征
        /// </summary>
        public const string ClothesFeaturePropertyName = "ClothesFeature";
        /// <summary>
        /// Maps to rysycz under kind 上衣特征.
        /// </summary>
        private INFODICTIONARY clothesFeature = null;
        /// <summary>
        /// 上衣特征
        /// </summary>
        public INFODICTIONARY ClothesFeature
        {
            get
            {
                return clothesFeature;
            }
            set
            {
                if (clothesFeature == value)
                    return;
                clothesFeature = value;
                RaisePropertyChanged(ClothesFeaturePropertyName);
                if (clothesFeature != null)
                    ClothesFeatureText = clothesFeature.detail;
            }
        }
        /// <summary>
        /// 上衣特征
        /// </summary>
        public string ClothesFeatureText { get => GetProperty(() => ClothesFeatureText); set => SetProperty(() => ClothesFeatureText, value); }

        /// <summary>
        /// 裤型
        /// </summary>
        public const string PantsTypePropertyName = "PantsType";
        /// <summary>
        /// Maps to rykx under kind 裤型.
        /// </summary>
        private INFODICTIONARY pantsType = null;
        /// <summary>
        /// 裤型
        /// </summary>
        public INFODICTIONARY PantsType
        {
            get
            {
                return pantsType;
            }
            set
            {
                if (pantsType == value)
                    return;
                pantsType = value;
                RaisePropertyChanged(PantsTypePropertyName);
                if (pantsType != null)
                    PantsTypeText = pantsType.detail;
            }
        }
        /// <summary>
        /// 裤型
        /// </summary>
        public string PantsTypeText { get => GetProperty(() => PantsTypeText); set => SetProperty(() => PantsTypeText, value); }

        /// <summary>
        /// 裤长
        /// </summary>
        public const string PantsLengthPropertyName = "PantsLength";
        /// <summary>
        /// Maps to rykc under kind 裤长.
        /// </summary>
        private INFODICTIONARY pantsLength = null;
        /// <summary>
        /// 裤长
        /// </summary>
        public INFODICTIONARY PantsLength
        {
            get
            {
                return pantsLength;
            }
            set
            {
                if (pantsLength == value)
                    return;
                pantsLength = value;
                RaisePropertyChanged(PantsLengthPropertyName);
                if (pantsLength != null)
                    PantsLengthText = pantsLength.detail;
            }
        }
        /// <summary>
        /// 裤长
        /// </summary>
        public string PantsLengthText { get => GetProperty(() => PantsLengthText); set => SetProperty(() => PantsLengthText, value); }

        /// <summary>
        /// 裤子颜色
        /// </summary>
        public const string PantsColourPropertyName = "PantsColour";
        /// <summary>
        /// Maps to rykzys under kind 裤子颜色. The text property is PantsColorText, spelled with Color.
        /// </summary>
        private INFODICTIONARY pantsColour = null;
        /// <summary>
        /// 裤子颜色
        /// </summary>
        public INFODICTIONARY PantsColour
        {
            get
            {
                return pantsColour;
            }
            set
            {
                if (pantsColour == value)
                    return;
                pantsColour = value;
                RaisePropertyChanged(PantsColourPropertyName);
                if (pantsColour != null)
                    PantsColorText = pantsColour.detail;
            }
        }
        /// <summary>
        /// 裤子颜色
        /// </summary>
        public string PantsColorText { get => GetProperty(() => PantsColorText); set => SetProperty(() => PantsColorText, value); }

        /// <summary>
        /// 发型
        /// </summary>
        public const string HairstylePropertyName = "Hairstyle";
        /// <summary>
        /// Maps to ryfx under kind 发型.
        /// </summary>
        private INFODICTIONARY hairstyle = null;
        /// <summary>
        /// 发型
        /// </summary>
        public INFODICTIONARY Hairstyle
        {
            get
            {
                return hairstyle;
            }
            set
            {
                if (hairstyle == value)
                    return;
                hairstyle = value;
                RaisePropertyChanged(HairstylePropertyName);
                if (hairstyle != null)
                    HairstyleText = hairstyle.detail;
            }
        }
        /// <summary>
        /// 发型
        /// </summary>
        public string HairstyleText { get => GetProperty(() => HairstyleText); set => SetProperty(() => HairstyleText, value); }

        /// <summary>
        /// 发色
        /// </summary>
        public const string HairstyleColourPropertyName = "HairstyleColour";
        /// <summary>
        /// Maps to ryfs under kind 发色. The text property is HairstyleColorText, spelled with Color.
        /// </summary>
        private INFODICTIONARY hairstyleColour = null;
        /// <summary>
        /// 发色
        /// </summary>
        public INFODICTIONARY HairstyleColour
        {
            get
            {
                return hairstyleColour;
            }
            set
            {
                if (hairstyleColour == value)
                    return;
                hairstyleColour = value;
                RaisePropertyChanged(HairstyleColourPropertyName);
                if (hairstyleColour != null)
                    HairstyleColorText = hairstyleColour.detail;
            }
        }
        /// <summary>
        /// 发色
        /// </summary>
        public string HairstyleColorText { get => GetProperty(() => HairstyleColorText); set => SetProperty(() => HairstyleColorText, value); }

        /// <summary>
        /// 眼镜
        /// </summary>
        public const string GlassesPropertyName = "Glasses";
        /// <summary>
        /// Maps to ryyj under kind 眼镜.
        /// </summary>
        private INFODICTIONARY glasses = null;
        /// <summary>
        /// 眼镜
        /// </summary>
        public INFODICTIONARY Glasses
        {
            get
            {
                return glasses;
            }
            set
            {
                if (glasses == value)
                    return;
                glasses = value;
                RaisePropertyChanged(GlassesPropertyName);
                if (glasses != null)
                    GlassesText = glasses.detail;
            }
        }
        /// <summary>
        /// 眼镜
        /// </summary>
        public string GlassesText { get => GetProperty(() => GlassesText); set => SetProperty(() => GlassesText, value); }

        /// <summary>
        /// 帽子
        /// </summary>
        public const string HatPropertyName = "Hat";
        /// <summary>
        /// Maps to rymz under kind 帽子.
        /// </summary>
        private INFODICTIONARY hat = null;
        /// <summary>
        /// 帽子
        /// </summary>
        public INFODICTIONARY Hat
        {
            get
            {
                return hat;
            }
            set
            {
                if (hat == value)
                    return;
                hat = value;
                RaisePropertyChanged(HatPropertyName);
                if (hat != null)
                    HatText = hat.detail;
            }
        }
        /// <summary>
        /// 帽子
        /// </summary>
        public string HatText { get => GetProperty(() => HatText); set => SetProperty(() => HatText, value); }

        /// <summary>
        /// 围巾
        /// </summary>
        public const string ScarfPropertyName = "Scarf";
        /// <summary>
        /// Maps to rywj under kind 围巾.
        /// </summary>
        private INFODICTIONARY scarf = null;
        /// <summary>
        /// 围巾
        /// </summary>
        public INFODICTIONARY Scarf
        {
            get
            {
                return scarf;
            }
            set
            {
                if (scarf == value)
                    return;
                scarf = value;
                RaisePropertyChanged(ScarfPropertyName);
                if (scarf != null)
                    ScarfText = scarf.detail;
            }
        }
        /// <summary>
        /// 围巾
        /// </summary>
        public string ScarfText { get => GetProperty(() => ScarfText); set => SetProperty(() => ScarfText, value); }

        /// <summary>
        /// 包
        /// </summary>
        public const string PackagePropertyName = "Package";
        /// <summary>
        /// Maps to ryb under kind 包.
        /// </summary>
        private INFODICTIONARY package = null;
        /// <summary>
        /// 包
        /// </summary>
        public INFODICTIONARY Package
        {
            get
            {
                return package;
            }
            set
            {
                if (package == value)
                    return;
                package = value;
                RaisePropertyChanged(PackagePropertyName);
                if (package != null)
                    PackageText = package.detail;
            }
        }
        /// <summary>
        /// 包
        /// </summary>
        public string PackageText { get => GetProperty(() => PackageText); set => SetProperty(() => PackageText, value); }

        /// <summary>
        /// 鞋型
        /// </summary>
        public const string ShoeTypePropertyName = "ShoeType";
        /// <summary>
        /// Maps to ryxx under kind 鞋型.
        /// </summary>
        private INFODICTIONARY shoeType = null;
        /// <summary>
        /// 鞋型
        /// </summary>
        public INFODICTIONARY ShoeType
        {
            get
            {
                return shoeType;
            }
            set
            {
                if (shoeType == value)
                    return;
                shoeType = value;
                RaisePropertyChanged(ShoeTypePropertyName);
                if (shoeType != null)
                    ShoeTypeText = shoeType.detail;
            }
        }
        /// <summary>
        /// 鞋型
        /// </summary>
        public string ShoeTypeText { get => GetProperty(() => ShoeTypeText); set => SetProperty(() => ShoeTypeText, value); }

        /// <summary>
        /// 鞋子颜色
        /// </summary>
        public const string ShoeColourPropertyName = "ShoeColour";
        /// <summary>
        /// Maps to ryxzys under kind 鞋子颜色. The text property is ShoeColorText, spelled with Color.
        /// </summary>
        private INFODICTIONARY shoeColour = null;
        /// <summary>
        /// 鞋子颜色
        /// </summary>
        public INFODICTIONARY ShoeColour
        {
            get
            {
                return shoeColour;
            }
            set
            {
                if (shoeColour == value)
                    return;
                shoeColour = value;
                RaisePropertyChanged(ShoeColourPropertyName);
                if (shoeColour != null)
                    ShoeColorText = shoeColour.detail;
            }
        }
        /// <summary>
        /// 鞋子颜色
        /// </summary>
        public string ShoeColorText { get => GetProperty(() => ShoeColorText); set => SetProperty(() => ShoeColorText, value); }

        /// <summary>
        /// 编码
        /// </summary>
        public const string CodePropertyName = "Code";
        /// <summary>
        /// Plain text, copied to and from rybh as it is.
        /// </summary>
        private string code = null;
        /// <summary>
        /// 编码
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                if (code == value)
                    return;
                code = value;
                RaisePropertyChanged(CodePropertyName);
            }
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        public const string IDNoPropertyName = "IDNo";
        /// <summary>
        /// Plain text, copied to and from sfzh as it is.
        /// </summary>
        private string iDNo = null;
        /// <summary>
        /// 身份证号
        /// </summary>
        public string IDNo
        {
            get
            {
                return iDNo;
            }
            set
            {
                if (iDNo == value)
                    return;
                iDNo = value;
                RaisePropertyChanged(IDNoPropertyName);
            }
        }

        /// <summary>
        /// 绰号
        /// </summary>
        public const string NickNamePropertyName = "NickName";
        /// <summary>
        /// Plain text, copied to and from rych as it is.
        /// </summary>
        private string nickName = null;
        /// <summary>
        /// 绰号
        /// </summary>
        public string NickName
        {
            get
            {
                return nickName;
            }
            set
            {
                if (nickName == value)
                    return;
                nickName = value;
                RaisePropertyChanged(NickNamePropertyName);
            }
        }

        public const string TypePropertyName = "Type";
        private INFODICTIONARY type = null;
        /// <summary>
        /// Unlike the other dictionary-backed attributes, setting Type leaves TypeText untouched.
        /// The entity conversions neither fill nor read it; only the PersonInfo copies carry it.
        /// </summary>
        public INFODICTIONARY Type
        {
            get
            {
                return type;
            }
            set
            {
                if (type == value)
                    return;
                type = value;
                RaisePropertyChanged(TypePropertyName);
            }
        }
        /// <summary>
        /// Maps to rylx. It is set on its own rather than derived from Type.
        /// </summary>
        private string _typeText = null;
        /// <summary>
        /// 人员类型
        /// </summary>
        public string TypeText
        {
            get
            {
                return _typeText;
            }
            set
            {
                _typeText = value;
                RaisePropertiesChanged("TypeText");
            }
        }

        /// <summary>
        /// 特征描述
        /// </summary>
        public string Description { get => GetProperty(() => Description); set => SetProperty(() => Description, value); }

        /// <summary>
        /// Being a bool declared after Description, it never appears in Description, yet changing
        /// it still triggers a rebuild through the handler. CopyTo and Clone copy it, but the
        /// PersonInfo and entity conversions do not.
        /// </summary>
        public bool IsSelected { get => GetProperty(() => IsSelected); set => SetProperty(() => IsSelected, value); }

        #endregion

        #region 接口
        /// <summary>
        /// 将本身的属性值赋值给传入的Model
        /// </summary>
        /// <param name="personInfoViewModel"></param>
        /// <returns></returns>
        public PersonInfoViewModel CopyTo(PersonInfoViewModel personInfoViewModel)
        {
            // Reflection returns the public properties of the runtime type, inherited ones
            // included. Each one with a setter is copied, Description and IsSelected among them.
            foreach (var item in this.GetType().GetProperties())
            {
                // Values are assigned as they are, so INFODICTIONARY objects end up shared between
                // source and target rather than duplicated. Each assignment runs the target's
                // setter, so its notifications and Description rebuilds fire as in normal use.
                if (item.CanWrite)
                    item.SetValue(personInfoViewModel, item.GetValue(this, null), null);
            }
            // Returns the same instance it was given. A null target makes the first SetValue call
            // throw.
            return personInfoViewModel;
        }

        /// <summary>
        /// 重写ToString，拼装描述，遇到string类型即拼
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Properties are read in the order the reflection call returns them, and only
            // non-blank strings before Description count. If they come back in declaration order
            // with Name "A", SexText "M", Age "30" and the rest blank, the result is "A  M  30  ",
            // trailing separator included.
            foreach (var item in this.GetType().GetProperties())
            {
                // Stopping here keeps Description's own value out of the text; otherwise each
                // rebuild would nest the previous description inside the new one. Properties after
                // it are never reached.
                if (item.Name == "Description")
                    break;//假如为描述属性，由于是拼接上去的后面的，所以这里为防止递归死循环，故退出循环
                var itemValue = item.GetValue(this, null);
                // The is test already rejects null. INFODICTIONARY values are skipped, so only
                // their text companions appear.
                if (itemValue != null && itemValue is string)
                {
                    string _str = itemValue.ToString();
                    if (string.IsNullOrWhiteSpace(_str))
                        continue;
                    sb.Append(_str);
                    // Two spaces separate the entries and also follow the last one.
                    sb.Append("  ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates a new instance, whose constructor wires up the Description handler, and fills it
        /// through CopyTo. Dictionary values are shared with the original.
        /// </summary>
        public object Clone()
        {
            PersonInfoViewModel newPersonInfo = new PersonInfoViewModel();
            return this.CopyTo(newPersonInfo);
        }

        /// <summary>
        /// 从Model中获取所有属性赋值给ViewModel
        /// </summary>
        /// <param name="info"></param>
        public void FromPersonInfo(PersonInfo info)
        {
            // Dictionary values are assigned first, and each non-null one sets its text companion
            // from its detail. A null info throws NullReferenceException here.
            this.Name = info.Name;
            // SexText is never read from info. It follows Sex only when Sex is non-null; otherwise
            // the old text stays.
            this.Sex = info.Sex;
            this.Age = info.Age;
            this.Action = info.Action;
            this.BodyType = info.BodyType;
            this.Stature = info.Stature;
            this.Complexion = info.Complexion;
            this.BodySurface = info.BodySurface;
            this.ClothesModels = info.ClothesModels;
            this.SleevesLength = info.SleevesLength;
            this.Collar = info.Collar;
            this.ClothesColour = info.ClothesColour;
            this.ClothesFeature = info.ClothesFeature;
            this.PantsType = info.PantsType;
            this.PantsLength = info.PantsLength;
            this.PantsColour = info.PantsColour;
            this.Hairstyle = info.Hairstyle;
            this.HairstyleColour = info.HairstyleColour;
            this.Glasses = info.Glasses;
            this.Hat = info.Hat;
            this.Scarf = info.Scarf;
            this.Package = info.Package;
            this.ShoeType = info.ShoeType;
            this.ShoeColour = info.ShoeColour;
            this.Code = info.Code;
            this.IDNo = info.IDNo;
            this.NickName = info.NickName;
            this.Type = info.Type;

            // Texts are assigned after the dictionary values so that the texts from info win, even
            // null ones. For example, with info.Action carrying detail "x" and info.ActionText
            // "y", ActionText ends as "y".
            ActionText = info.ActionText;
            BodyTypeText = info.BodyTypeText;
            StatureText = info.StatureText;
            ComplexionText = info.ComplexionText;
            BodySurfaceText = info.BodySurfaceText;
            ClothesModelsText = info.ClothesModelsText;
            SleevesLengthText = info.SleevesLengthText;
            CollarText = info.CollarText;
            ClothesColorText = info.ClothesColorText;
            ClothesFeatureText = info.ClothesFeatureText;
            PantsTypeText = info.PantsTypeText;
            PantsLengthText = info.PantsLengthText;
            PantsColorText = info.PantsColorText;
            HairstyleText = info.HairstyleText;
            HairstyleColorText = info.HairstyleColorText;
            GlassesText = info.GlassesText;
            HatText = info.HatText;
            ScarfText = info.ScarfText;
            PackageText = info.PackageText;
            ShoeTypeText = info.ShoeTypeText;
            ShoeColorText = info.ShoeColorText;
            // TypeText comes only from info, since the Type setter does not derive it.
            TypeText = info.TypeText;
        }

        /// <summary>
        /// 将本身所有属性赋值给一个Model对象
        /// </summary>
        /// <returns></returns>
        public PersonInfo ToPersonInfo()
        {
            // Copies each dictionary reference and text into a new PersonInfo. SexText,
            // Description and IsSelected are not carried; FromPersonInfo derives SexText from Sex
            // again.
            return new PersonInfo()
            {
                Name = this.Name,
                Sex = this.Sex,
                Age = this.Age,
                Action = this.Action,
                BodyType = this.BodyType,
                Stature = this.Stature,
                Complexion = this.Complexion,
                BodySurface = this.BodySurface,
                ClothesModels = this.ClothesModels,
                SleevesLength = this.SleevesLength,
                Collar = this.Collar,
                ClothesColour = this.ClothesColour,
                ClothesFeature = this.ClothesFeature,
                PantsType = this.PantsType,
                PantsLength = this.PantsLength,
                PantsColour = this.PantsColour,
                Hairstyle = this.Hairstyle,
                HairstyleColour = this.HairstyleColour,
                Glasses = this.Glasses,
                Hat = this.Hat,
                Scarf = this.Scarf,
                Package = this.Package,
                ShoeType = this.ShoeType,
                ShoeColour = this.ShoeColour,
                Code = this.Code,
                IDNo = this.IDNo,
                NickName = this.NickName,
                Type = this.Type,

                ActionText = ActionText,
                BodyTypeText = BodyTypeText,
                StatureText = StatureText,
                ComplexionText = ComplexionText,
                BodySurfaceText = BodySurfaceText,
                ClothesModelsText = ClothesModelsText,
                SleevesLengthText = SleevesLengthText,
                CollarText = CollarText,
                ClothesColorText = ClothesColorText,
                ClothesFeatureText = ClothesFeatureText,
                PantsTypeText = PantsTypeText,
                PantsLengthText = PantsLengthText,
                PantsColorText = PantsColorText,
                HairstyleText = HairstyleText,
                HairstyleColorText = HairstyleColorText,
                GlassesText = GlassesText,
                HatText = HatText,
                ScarfText = ScarfText,
                PackageText = PackageText,
                ShoeTypeText = ShoeTypeText,
                ShoeColorText = ShoeColorText,
                TypeText = TypeText
            };
        }

        /// <summary>
        /// 根据人员实体类赋值
        /// </summary>
        /// <param name="info"></param>
        public void FromInfoMemberEntity(InfoMember info)
        {
            // Each assignment here raises change notifications, and each of those rebuilds
            // Description.
            Name = info.ryxm;
            // An unknown ryxb is not kept as text here. SexText changes only if the lookup returns
            // a value.
            Sex = CaseInfoDictionaryMng.Instance.GetInfoDictionaryByCode(InfoDictionaryKinds.性别, info.ryxb);
            Age = info.rynn;

            // Each call either resolves the stored code to a dictionary entry and its detail, or
            // keeps the stored value as free text and leaves the field null. Action passes
            // ActionPropertyName because that constant already names ActionText.
            SetProValue(InfoDictionaryKinds.行为特征, info.ryxwcz, ref action, ActionPropertyName);
            SetProValue(InfoDictionaryKinds.体型, info.rytx, ref bodyType, "BodyTypeText");
            SetProValue(InfoDictionaryKinds.身高, info.rysg, ref stature, "StatureText");
            SetProValue(InfoDictionaryKinds.肤色, info.ryfus, ref complexion, "ComplexionText");
            SetProValue(InfoDictionaryKinds.体表特征, info.rytb, ref bodySurface, "BodySurfaceText");
            SetProValue(InfoDictionaryKinds.上衣款式, info.rysyks, ref clothesModels, "ClothesModelsText");
            SetProValue(InfoDictionaryKinds.上衣长度, info.rysycd, ref sleevesLength, "SleevesLengthText");
            SetProValue(InfoDictionaryKinds.衣领, info.ryyl, ref collar, "CollarText");
            SetProValue(InfoDictionaryKinds.上衣颜色, info.rysyys, ref clothesColour, "ClothesColorText");
            SetProValue(InfoDictionaryKinds.上衣特征, info.rysycz, ref clothesFeature, "ClothesFeatureText");
            SetProValue(InfoDictionaryKinds.裤型, info.rykx, ref pantsType, "PantsTypeText");
            SetProValue(InfoDictionaryKinds.裤长, info.rykc, ref pantsLength, "PantsLengthText");
            SetProValue(InfoDictionaryKinds.裤子颜色, info.rykzys, ref pantsColour, "PantsColorText");
            SetProValue(InfoDictionaryKinds.发型, info.ryfx, ref hairstyle, "HairstyleText");
            SetProValue(InfoDictionaryKinds.发色, info.ryfs, ref hairstyleColour, "HairstyleColorText");
            SetProValue(InfoDictionaryKinds.眼镜, info.ryyj, ref glasses, "GlassesText");
            SetProValue(InfoDictionaryKinds.帽子, info.rymz, ref hat, "HatText");
            SetProValue(InfoDictionaryKinds.围巾, info.rywj, ref scarf, "ScarfText");
            SetProValue(InfoDictionaryKinds.包, info.ryb, ref package, "PackageText");
            SetProValue(InfoDictionaryKinds.鞋型, info.ryxx, ref shoeType, "ShoeTypeText");
            SetProValue(InfoDictionaryKinds.鞋子颜色, info.ryxzys, ref shoeColour, "ShoeColorText");

            // Plain strings, copied as stored without any dictionary lookup.
            Code = info.rybh;
            IDNo = info.sfzh;
            NickName = info.rych;
            // No dictionary kind holds the person type, so the stored value is the type text.
            TypeText = info.rylx;
        }

        /// <summary>
        /// 转成实体类
        /// </summary>
        /// <returns></returns>
        public InfoMember ToInfoMemberEntity()
        {
            // Each dictionary attribute is written as the code of its INFODICTIONARY, or as its
            // text when ToCode gives null, so free text kept by SetProValue returns to the same
            // column. If ToCode(null) gives null, a null BodyType with BodyTypeText "slim" writes
            // "slim" to rytx. Sex has no text fallback, and Type is not written.
            return new InfoMember()
            {
                ryxm = Name,
                ryxb = INFODICTIONARY.ToCode(Sex),
                rynn = Age,
                ryxwcz = INFODICTIONARY.ToCode(Action) ?? ActionText,
                rytx = INFODICTIONARY.ToCode(BodyType) ?? BodyTypeText,
                rysg = INFODICTIONARY.ToCode(Stature) ?? StatureText,
                ryfus = INFODICTIONARY.ToCode(Complexion) ?? ComplexionText,
                rytb = INFODICTIONARY.ToCode(BodySurface) ?? BodySurfaceText,
                rysyks = INFODICTIONARY.ToCode(ClothesModels) ?? ClothesModelsText,
                rysycd = INFODICTIONARY.ToCode(SleevesLength) ?? SleevesLengthText,
                ryyl = INFODICTIONARY.ToCode(Collar) ?? CollarText,
                rysyys = INFODICTIONARY.ToCode(ClothesColour) ?? ClothesColorText,
                rysycz = INFODICTIONARY.ToCode(ClothesFeature) ?? ClothesFeatureText,
                rykx = INFODICTIONARY.ToCode(PantsType) ?? PantsTypeText,
                rykc = INFODICTIONARY.ToCode(PantsLength) ?? PantsLengthText,
                rykzys = INFODICTIONARY.ToCode(PantsColour) ?? PantsColorText,
                ryfx = INFODICTIONARY.ToCode(Hairstyle) ?? HairstyleText,
                ryfs = INFODICTIONARY.ToCode(HairstyleColour) ?? HairstyleColorText,
                ryyj = INFODICTIONARY.ToCode(Glasses) ?? GlassesText,
                rymz = INFODICTIONARY.ToCode(Hat) ?? HatText,
                rywj = INFODICTIONARY.ToCode(Scarf) ?? ScarfText,
                ryb = INFODICTIONARY.ToCode(Package) ?? PackageText,
                ryxx = INFODICTIONARY.ToCode(ShoeType) ?? ShoeTypeText,
                ryxzys = INFODICTIONARY.ToCode(ShoeColour) ?? ShoeColorText,
                rybh = Code,
                sfzh = IDNo,
                rych = NickName,
                rylx = TypeText
            };
        }
        #endregion

        /// <summary>
        /// 判断是否存在某个字典类则的某个code
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        private bool IsExit(string kind, string code)
        {
            // Requires an exact match on both kind and code using ordinal string equality. A null
            // code matches only entries whose code is also null, and the whole dictionary list is
            // scanned on every call.
            return CaseInfoDictionaryMng.Instance.InfoDictionaries.Any(p => p.kind == kind && p.code == code);
        }
        /// <summary>
        /// 判断，当字典中有存在的值，则直接赋值，如果不存在则直接设置code属性
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="code"></param>
        /// <param name="di"></param>
        private void SetProValue(string kind, string code, ref INFODICTIONARY di, string proName)
        {
            // When the kind/code pair is not in the dictionary, the raw stored value is treated as
            // free text. It is written through the named property by reflection, and di is
            // cleared. proName must name a public writable string property of this
            // class. Otherwise GetProperty returns null and the SetValue call throws
            // NullReferenceException.
            if (!IsExit(kind, code))
            {
                // Clearing the caller's field through ref drops any previous dictionary value, so
                // ToInfoMemberEntity will later fall back to the text.
                di = null;
                GetType().GetProperty(proName).SetValue(this, code);
                // An empty property name tells bindings that every property may have changed. That
                // covers the field written without its setter, and the handler rebuilds
                // Description for it as well.
                RaisePropertyChanged(string.Empty);
                return;
            }
            else
            {
                // The entry is looked up again after IsExit has confirmed the pair. If the lookup
                // returns null, the text property is set to null.
                di = CaseInfoDictionaryMng.Instance.GetInfoDictionaryByCode(kind, code);
                GetType().GetProperty(proName).SetValue(this, di?.detail);
                RaisePropertyChanged(string.Empty);
            }
        }
        #region 构造
        /// <summary>
        /// Subscribing in the constructor means every instance, including those made by Clone,
        /// keeps Description current.
        /// </summary>
        public PersonInfoViewModel()
        {
            PropertyChanged += PersonInfoViewModel_PropertyChanged;
        }

        /// <summary>
        /// Ignoring Description's own notification stops the rebuild from triggering itself. Any
        /// other name, including the empty one, rebuilds Description.
        /// </summary>
        private void PersonInfoViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Description")
                Description = ToString();
        }
        #endregion
    }
}
