/*
 * Holds one vehicle's fields for an editing form and a grid row, and converts them to and from two
 * other shapes: the CarInfo message and the InfoCar entity. Each dictionary-backed field is paired
 * with a text property. Choosing a dictionary item copies its detail into that text, and the text
 * alone carries values that have no dictionary match. The instance listens to its own change
 * notifications, so Description is rebuilt from ToString after every other property change. CopyTo
 * and Clone copy writable public properties by reflection, which is how the list view model moves
 * values between its edit buffer and its rows.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.Mvvm;
using LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Models;
using LansaLin.Commons;
using LansaLin.Commons.FilesOperat;
using LansaLin.CommonControlLibrary.Common.InfoDictionary;
using LansaLin.Entities;
using LansaLin.Models.Entities;
using LansaLin.Models.Models;
using LansaLin.BaseControlLibrary;

namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.ViewModels
{
    /// <summary>
    /// 车辆详细信息
    /// </summary>
    public class CarInfoViewModel : ViewModelBase, ICloneable
    {
        public const string LicensePlateNumberPropertyName = "LicensePlateNumber";
        private string licensePlateNumber = "";  //车牌号码
        public string LicensePlateNumber
        {
            get { return licensePlateNumber; }
            set
            {
                // An unchanged value returns early, so no change notification is raised and
                // Description is not rebuilt.
                if (licensePlateNumber == value)
                {
                    return;
                }

                licensePlateNumber = value;
                RaisePropertyChanged(LicensePlateNumberPropertyName);
            }
        }

        public const string CarTypePropertyName = "CarType";
        private INFODICTIONARY carType;  //车辆类型
        public INFODICTIONARY CarType
        {
            get { return carType; }
            set
            {
                if (carType == value)
                {
                    return;
                }

                carType = value;
                RaisePropertyChanged(CarTypePropertyName);
                // Only a non-null item updates the text; assigning null leaves the previous
                // CarTypeText in place.
                if (value != null)
                {
                    // When the detail differs from the current text, setting it raises a second
                    // change, so Description is rebuilt once for CarType and again for
                    // CarTypeText.
                    CarTypeText = value.detail;
                }
            }
        }
        /// <summary>
        /// 车辆类型(制作DataGrid使用)
        /// </summary>
        public string CarTypeText
        {
            // Kept in the base class's property store. ToString includes this string, while the
            // INFODICTIONARY object itself is skipped because it is not a string.
            get { return GetProperty(() => CarTypeText); }
            set { SetProperty(() => CarTypeText, value); }
        }

        public const string CarFeaturePropertyName = "CarFeature";
        private INFODICTIONARY carFeature;  //车辆特征
        public INFODICTIONARY CarFeature
        {
            get { return carFeature; }
            set
            {
                if (carFeature == value)
                {
                    return;
                }

                carFeature = value;
                RaisePropertyChanged(CarFeaturePropertyName);
                if (value != null)
                {
                    // Same pairing as CarType: the grid shows this text, and ToInfoCarEntity falls
                    // back to it when the dictionary item yields no code.
                    CarFeatureText = value.detail;
                }
            }
        }
        /// <summary>
        /// 车辆特征(制作DataGrid使用)
        /// </summary>
        public string CarFeatureText
        {
            get { return GetProperty(() => CarFeatureText); }
            set { SetProperty(() => CarFeatureText, value); }
        }

        public const string CarCatagoryPropertyName = "CarCatagory";
        private INFODICTIONARY carCatagory;  //车辆分类
        public INFODICTIONARY CarCatagory
        {
            get { return carCatagory; }
            set
            {
                if (carCatagory == value)
                {
                    return;
                }

                carCatagory = value;
                RaisePropertyChanged(CarCatagoryPropertyName);
                if (value != null)
                {
                    CarCatagoryText = value.detail;
                }
            }
        }
        /// <summary>
        /// 车辆分类(制作DataGrid使用)
        /// </summary>
        public string CarCatagoryText
        {
            get { return GetProperty(() => CarCatagoryText); }
            set { SetProperty(() => CarCatagoryText, value); }
        }

        public const string LicensePlateTypePropertyName = "LicensePlateType";
        private INFODICTIONARY licensePlateType;  //车牌类型
        public INFODICTIONARY LicensePlateType
        {
            get { return licensePlateType; }
            set
            {
                if (licensePlateType == value)
                {
                    return;
                }

                licensePlateType = value;
                RaisePropertyChanged(LicensePlateTypePropertyName);
                if (value != null)
                {
                    LicensePlateTypeText = value.detail;
                }
            }
        }
        /// <summary>
        /// 车牌类型(制作DataGrid使用)
        /// </summary>
        public string LicensePlateTypeText
        {
            get { return GetProperty(() => LicensePlateTypeText); }
            set { SetProperty(() => LicensePlateTypeText, value); }
        }

        public const string LicensePlateBlockPropertyName = "LicensePlateBlock";
        private INFODICTIONARY licensePlateBlock;  //遮挡车牌物品
        public INFODICTIONARY LicensePlateBlock
        {
            get { return licensePlateBlock; }
            set
            {
                if (licensePlateBlock == value)
                {
                    return;
                }

                licensePlateBlock = value;
                RaisePropertyChanged(LicensePlateBlockPropertyName);
                if (value != null)
                {
                    LicensePlateBlockText = value.detail;
                }
            }
        }
        /// <summary>
        /// 遮挡车牌物品(制作DataGrid使用)
        /// </summary>
        public string LicensePlateBlockText
        {
            get { return GetProperty(() => LicensePlateBlockText); }
            set { SetProperty(() => LicensePlateBlockText, value); }
        }

        public const string CarColorPropertyName = "CarColor";
        private INFODICTIONARY carColor;  //车辆颜色
        public INFODICTIONARY CarColor
        {
            get { return carColor; }
            set
            {
                if (carColor == value)
                {
                    return;
                }

                carColor = value;
                RaisePropertyChanged(CarColorPropertyName);
                if (value != null)
                {
                    CarColorText = value.detail;
                }
            }
        }
        /// <summary>
        /// 车辆颜色(制作DataGrid使用)
        /// </summary>
        public string CarColorText
        {
            get { return GetProperty(() => CarColorText); }
            set { SetProperty(() => CarColorText, value); }
        }

        public const string CarBehaviorPropertyName = "CarBehavior";
        private INFODICTIONARY carBehavior;  //车辆行为特征
        public INFODICTIONARY CarBehavior
        {
            get { return carBehavior; }
            set
            {
                if (carBehavior == value)
                {
                    return;
                }

                carBehavior = value;
                RaisePropertyChanged(CarBehaviorPropertyName);
                if (value != null)
                {
                    CarBehaviorText = value.detail;
                }
            }
        }
        /// <summary>
        /// 车辆行为特征(制作DataGrid使用)
        /// </summary>
        public string CarBehaviorText
        {
            get { return GetProperty(() => CarBehaviorText); }
            set { SetProperty(() => CarBehaviorText, value); }
        }

        public const string CarRegionPropertyName = "CarRegion";
        private INFODICTIONARY carRegion;  //车辆属地
        public INFODICTIONARY CarRegion
        {
            get { return carRegion; }
            set
            {
                if (carRegion == value)
                {
                    return;
                }                    

                carRegion = value;
                RaisePropertyChanged(CarRegionPropertyName);
                if (value != null)
                {
                    // The text twin lets a region code with no dictionary entry still be shown and
                    // written back.
                    CarRegionText = value.detail;
                }
            }
        }
        /// <summary>
        /// 车辆属地(制作DataGrid使用)
        /// </summary>
        public string CarRegionText
        {
            get { return GetProperty(() => CarRegionText); }
            set { SetProperty(() => CarRegionText, value); }
        }

        public const string CarManufacturerPropertyName = "CarManufacturer";
        private INFODICTIONARY carManufacturer;  //车辆厂商
        public INFODICTIONARY CarManufacturer
        {
            get { return carManufacturer; }
            set
            {
                if (carManufacturer == value)
                {
                    return;
                }                    

                carManufacturer = value;
                RaisePropertyChanged(CarManufacturerPropertyName);
                if (value != null)
                {
                    CarManufacturerText = value.detail;
                }
            }
        }
        /// <summary>
        /// 车辆厂商(制作DataGrid使用)
        /// </summary>
        public string CarManufacturerText
        {
            get { return GetProperty(() => CarManufacturerText); }
            set { SetProperty(() => CarManufacturerText, value); }
        }

        public const string CarDescriblePropertyName = "CarDescrible";
        private string carDescrible;  //车辆描述
        public string CarDescrible
        {
            get { return carDescrible; }
            set
            {
                // A plain string with no dictionary pair. It enters ToString directly and, unlike
                // LicensePlateNumber and Code, starts as null rather than empty.
                if (carDescrible == value)
                {
                    return;
                }                    

                carDescrible = value;
                RaisePropertyChanged(CarDescriblePropertyName);
            }
        }

        public const string CarFilmPropertyName = "CarFilm";
        private INFODICTIONARY carFilm;  //贴膜颜色
        public INFODICTIONARY CarFilm
        {
            get { return carFilm; }
            set
            {
                if (carFilm == value)
                {
                    return;
                }                    

                carFilm = value;
                RaisePropertyChanged(CarFilmPropertyName);
                if (value != null)
                {
                    CarFilmText = value.detail;
                }
            }
        }
        /// <summary>
        /// 贴膜颜色(制作DataGrid使用)
        /// </summary>
        public string CarFilmText
        {
            get { return GetProperty(() => CarFilmText); }
            set { SetProperty(() => CarFilmText, value); }
        }

        public const string CodePropertyName = "Code";
        /// <summary>
        /// Code is declared before Description, so it takes part in ToString and in the list
        /// summary.
        /// </summary>
        private string code = "";  //车辆编码
        public string Code
        {
            get { return code; }
            set
            {
                if (code == value)
                {
                    return;
                }

                code = value;
                RaisePropertyChanged(CodePropertyName);
            }
        }

        /**********************************************************/
        /// <summary>
        /// 带棍额描述(当表示被选中时)
        /// </summary>
        public string Description
        {
            // Holds the ToString summary. It is kept current by CarInfoViewModel_PropertyChanged
            // rather than computed on read, so it is only as fresh as the last change
            // notification.
            get
            {
                return GetProperty(() => Description);
            }
            set
            {
                SetProperty(() => Description, value);
            }
        }

        /// <summary>
        /// CarInfoViewModel类构造函数
        /// </summary>
        public CarInfoViewModel()
        {
            // Subscribing to its own event means every setter, including those called through
            // reflection by CopyTo and SetProValue's text branch, refreshes Description.
            PropertyChanged += CarInfoViewModel_PropertyChanged;
        }

        /// <summary>
        /// 描述随着属性变化而变化
        /// </summary>
        private void CarInfoViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Without this guard, setting Description would raise PropertyChanged for Description
            // and recurse without end.
            if (e.PropertyName != "Description")
            {
                Description = ToString();
            }
        }

        public const string IsSelectedPropertyName = "IsSelected";
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get
            {
                // Declared after Description, so ToString's loop stops before reaching it; as a
                // bool it would be skipped anyway.
                return GetProperty(() => IsSelected);
            }
            set
            {
                SetProperty(() => IsSelected, value);
            }
        }

        /// <summary>
        /// 复制属性值到车辆信息
        /// </summary>
        internal CarInfoViewModel CopyTo(CarInfoViewModel carInfo)
        {
            // Reflection picks up every public property with a setter, including Description,
            // IsSelected and the INFODICTIONARY properties.
            var properties = GetType().GetProperties();
            foreach (var property in properties)
            {
                // Read-only properties are skipped. The PropertyName constants are fields, so
                // GetProperties does not return them at all.
                if (property.CanWrite)
                {
                    // Each assignment runs the target's setter, so the target raises its own
                    // notifications. A non-null dictionary item also rewrites its paired text from
                    // detail, so the final text depends on which of the two is copied last. A null
                    // carInfo makes SetValue throw.
                    property.SetValue(carInfo, property.GetValue(this, null), null);
                }
            }
            // Returns the same instance it was given, so callers can assign the result back to the
            // variable they passed.
            return carInfo;
        }

        /// <summary>
        /// 返回属性值
        /// </summary>
        public override string ToString()
        {
            // Builds the summary used for Description and for the list's CarInfosStr. The list
            // commands compare it with "" to decide whether a record has any content.
            StringBuilder str = new StringBuilder();
            //拼接值
            var properties = GetType().GetProperties();
            foreach (var property in properties)
            {
                //仅拼接对象中的description属性前的属性
                if (property.Name == "Description") break;
                var value = property.GetValue(this, null);
                // Only string values count. The INFODICTIONARY properties are skipped and
                // represented by their text twins.
                if (value == null || !(value is string)) continue;
                var s = value.ToString();
                // Blank strings are dropped, so a record whose strings are all empty or whitespace
                // yields "".
                if (string.IsNullOrWhiteSpace(s)) continue;
                str.Append(s);
                // Every value, the last included, is followed by two spaces. For example, plate
                // "A12345" and CarColorText "red" with all else blank gives "A12345  red  ".
                str.Append("  ");
            }
            return str.ToString();
        }

        /**********************************************************/

        /// <summary>
        /// 复制对象
        /// </summary>
        public object Clone()
        {
            // The copy gets its own change subscription from the constructor, so its Description
            // is rebuilt as CopyTo fills it.
            var carInfo = new CarInfoViewModel();
            return CopyTo(carInfo);
        }

        #region 对象转换

        /// <summary>
        /// 从对象转换为消息类型
        /// </summary>
        public void FromCarInfo(CarInfo info)
        {
            // The dictionary objects are assigned first, and their setters may overwrite the text
            // properties from detail. The explicit text assignments that follow then put back the
            // text stored in info.
            LicensePlateNumber = info.LicensePlateNumber;
            CarType = info.CarType;
            CarFeature = info.CarFeature;
            CarCatagory = info.CarCatagory;
            LicensePlateType = info.LicensePlateType;
            LicensePlateBlock = info.LicensePlateBlock;
            CarColor = info.CarColor;
            CarBehavior = info.CarBehavior;
            CarRegion = info.CarRegion;
            CarManufacturer = info.CarManufacturer;
            CarDescrible = info.CarDescrible;
            CarFilm = info.CarFilm;
            Code = info.Code;

            // If a text in info is null, the text here becomes null even when the object above had
            // set it from detail.
            CarTypeText = info.CarTypeText;
            CarFeatureText = info.CarFeatureText;
            CarCatagoryText = info.CarCatagoryText;
            LicensePlateTypeText = info.LicensePlateTypeText;
            LicensePlateBlockText = info.LicensePlateBlockText;
            CarColorText = info.CarColorText;
            CarBehaviorText = info.CarBehaviorText;
            CarRegionText = info.CarRegionText;
            CarManufacturerText = info.CarManufacturerText;
            CarFilmText = info.CarFilmText;
        }
        /// <summary>
        /// 从视图模型转换为消息类型
        /// </summary>
        public CarInfo ToCarInfo()
        {
            // Mirrors FromCarInfo field for field, carrying both the dictionary objects and their
            // texts, so a round trip keeps free-text values that have no dictionary item.
            return new CarInfo
            {
                LicensePlateNumber = LicensePlateNumber,
                CarType = CarType,
                CarFeature = CarFeature,
                CarCatagory = CarCatagory,
                LicensePlateType = LicensePlateType,
                LicensePlateBlock = LicensePlateBlock,
                CarColor = CarColor,
                CarBehavior = CarBehavior,
                CarRegion = CarRegion,
                CarManufacturer = CarManufacturer,
                CarDescrible = CarDescrible,
                CarFilm = CarFilm,
                Code = Code,

                CarTypeText = CarTypeText,
                CarFeatureText = CarFeatureText,
                CarCatagoryText = CarCatagoryText,
                LicensePlateTypeText = LicensePlateTypeText,
                LicensePlateBlockText = LicensePlateBlockText,
                CarColorText = CarColorText,
                CarBehaviorText = CarBehaviorText,
                CarRegionText = CarRegionText,
                CarManufacturerText = CarManufacturerText,
                CarFilmText = CarFilmText
            };
        }

        /// <summary>
        /// 从车辆实体转化为消息类型
        /// </summary>
        public void FromInfoCarEntity(InfoCar info)
        {
            // The entity stores one code string per dictionary field. SetProValue decides whether
            // each becomes a dictionary item or plain text.
            LicensePlateNumber = info.cphm;
            SetProValue(InfoDictionaryKinds.车辆类型, info.cllx, ref carType, "CarTypeText");

            SetProValue(InfoDictionaryKinds.车辆特征, info.clcz, ref carFeature, "CarFeatureText");

            SetProValue(InfoDictionaryKinds.车辆分类, info.clfl, ref carCatagory, "CarCatagoryText");

            SetProValue(InfoDictionaryKinds.车牌类型, info.cplx, ref licensePlateType, "LicensePlateTypeText");

            SetProValue(InfoDictionaryKinds.遮挡车牌物品, info.clzdcpwp, ref licensePlateBlock, "LicensePlateBlockText");

            SetProValue(InfoDictionaryKinds.车辆颜色, info.csys, ref carColor, "CarColorText");

            SetProValue(InfoDictionaryKinds.车辆行为特征, info.clxwcz, ref carBehavior, "CarBehaviorText");

            SetProValue(InfoDictionaryKinds.车辆属地, info.clsd, ref carRegion, "CarRegionText");

            SetProValue(InfoDictionaryKinds.车辆厂商, info.clcs, ref carManufacturer, "CarManufacturerText");
            // Plain strings go through their setters and raise notifications, unlike dictionary
            // fields resolved inside SetProValue.
            CarDescrible = info.clsm;

            SetProValue(InfoDictionaryKinds.贴膜颜色, info.cltmys, ref carFilm, "CarFilmText");

            Code = info.clbh;
        }

        /// <summary>
        /// True when any loaded dictionary entry has both the given kind and code; if no entry of
        /// that kind is loaded, the result is false.
        /// </summary>
        private bool IsExit(string kind, string code)
        {
            return CaseInfoDictionaryMng.Instance.InfoDictionaries.Any(p => p.kind == kind && p.code == code);
        }

        private void SetProValue(string kind, string code, ref INFODICTIONARY di, string proName)
        {
            // A code with no matching entry is stored as text, so ToInfoCarEntity can write it
            // back unchanged.
            if (!IsExit(kind, code))
            {
                // The text property is found by its name. A proName that matches no public
                // property makes GetProperty return null, and this line throws.
                GetType().GetProperty(proName).SetValue(this, code, null);
            }
            else
            {
                // Writing through ref assigns the backing field directly, skipping the property
                // setter. No change notification is raised, Description is not rebuilt here, and
                // the paired text is not filled from detail.
                di = CaseInfoDictionaryMng.Instance.GetInfoDictionaryByCode(kind, code);
            }
        }

        /// <summary>
        /// 从视图类型转换为车辆实体
        /// </summary>
        public InfoCar ToInfoCarEntity()
        {
            // Each dictionary field becomes the item's code when ToCode gives one, otherwise the
            // text. This reverses SetProValue: a code with no dictionary match was kept only as
            // text and is written back as that text.
            return new InfoCar
            {
                cphm = LicensePlateNumber,
                cllx = INFODICTIONARY.ToCode(CarType) ?? CarTypeText,
                clcz = INFODICTIONARY.ToCode(CarFeature) ?? CarFeatureText,
                clfl = INFODICTIONARY.ToCode(CarCatagory) ?? CarCatagoryText,
                cplx = INFODICTIONARY.ToCode(LicensePlateType) ?? LicensePlateTypeText,
                clzdcpwp = INFODICTIONARY.ToCode(LicensePlateBlock) ?? LicensePlateBlockText,
                csys = INFODICTIONARY.ToCode(CarColor) ?? CarColorText,
                clxwcz = INFODICTIONARY.ToCode(CarBehavior) ?? CarBehaviorText,
                clsd = INFODICTIONARY.ToCode(CarRegion) ?? CarRegionText,
                clcs = INFODICTIONARY.ToCode(CarManufacturer) ?? CarManufacturerText,
                clsm = CarDescrible,
                cltmys = INFODICTIONARY.ToCode(CarFilm) ?? CarFilmText,
                clbh = Code,
            };
        }
        #endregion
    }
}
