/*
 * Edits a list of item records through a separate editing buffer. SelectThingInfo copies the
 * chosen list item into CurrentThingInfo, NewCmd adds a copy of the buffer to ThingInfos, and
 * ModifyCmd writes the buffer back into the selected item. DeleteCmd, CopyCmd and PasteCmd act on
 * the items flagged IsSelected, with copy and paste going through the shared InfosCache.ThingInfos
 * list. ThingInfosStr is rebuilt from the items' text when the list changes, and DataChanged is
 * raised after adds, edits, deletes and pastes. ThingInfoViewModel copies itself by reflection and
 * converts to and from ThingInfo and InfoArticle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using DevExpress.Mvvm;
using LansaLin.BaseControlLibrary;
using LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Models;
using LansaLin.Entities;
using LansaLin.CommonControlLibrary.Common.InfoDictionary;


namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.ViewModels
{
    /// <summary>
    /// Owns the item list and the editing buffer; NewCmd and PasteCmd add copies, not the buffer or
    /// the cached instances.
    /// </summary>
    public class ThingInfosViewModel : ViewModelBase
    {
        #region ThingInfos
        public const string ThingInfosPropertyName = "ThingInfos";

        /// <summary>
        /// The constructor hooks this initial collection; the setter hooks any replacement.
        /// </summary>
        private ObservableCollection<ThingInfoViewModel> thingInfos = new ObservableCollection<ThingInfoViewModel>();
        /// <summary>
        /// 物品集合
        /// </summary>
        public ObservableCollection<ThingInfoViewModel> ThingInfos
        {
            get
            {
                return thingInfos;
            }

            set
            {
                if (thingInfos == value)
                {
                    return;
                }
                thingInfos = value;
                // A replacement collection gets its own hook so that the summary follows later
                // adds and removes, and the summary is rebuilt at once for its contents.
                if (value != null)
                    value.CollectionChanged += (s, e) => updateDetails();
                updateDetails();
                RaisePropertyChanged(ThingInfosPropertyName);
            }
        }
        #endregion 

        #region ThingInfosStr
        public const string ThingInfosStrPropertyName = "ThingInfosStr";

        /// <summary>
        /// Holds each item's text followed by "、", trailing separator included: items reading
        /// "knife  " and "rope  " give "knife  、rope  、".
        /// </summary>
        private string thingInfosStr = string.Empty;
        /// <summary>
        /// ThingInfosStr
        /// </summary>
        public string ThingInfosStr
        {
            get
            {
                return thingInfosStr;
            }

            set
            {
                if (thingInfosStr == value)
                {
                    return;
                }
                thingInfosStr = value;
                RaisePropertyChanged(ThingInfosStrPropertyName);
            }
        }


        #endregion

        #region SelectThingInfo

        public const string SelectPresonInfoPropertyName = "SelectThingInfo";

        private ThingInfoViewModel selectThingInfo;
        /// <summary>
        /// 当前选中物品
        /// </summary>
        public ThingInfoViewModel SelectThingInfo
        {
            get
            {
                return selectThingInfo;
            }
            // There is no equality check, so assigning the same item again still refreshes the
            // buffer from it.
            set
            {
                selectThingInfo = value;
                if (selectThingInfo == null)
                {
                    // Clearing the selection leaves the buffer as a fresh, empty record.
                    CurrentThingInfo = new ThingInfoViewModel();
                }
                else
                {
                    selectThingInfo.IsSelected = true;
                    // CopyTo fills the existing buffer in place and returns it, so the
                    // CurrentThingInfo setter sees the same instance and raises nothing itself;
                    // the buffer's own property setters raise the changes. IsSelected is copied
                    // too, so the buffer then reads as selected.
                    CurrentThingInfo = selectThingInfo.CopyTo(CurrentThingInfo);
                }
                RaisePropertyChanged(SelectPresonInfoPropertyName);
            }
        }
        #endregion

        #region currentThingInfo
        public const string CurrentThingInfoPropertyName = "CurrentThingInfo";


        private ThingInfoViewModel currentThingInfo = new ThingInfoViewModel();
        /// <summary>
        /// 当前正编辑物品
        /// </summary>
        public ThingInfoViewModel CurrentThingInfo
        {
            get
            {
                return currentThingInfo;
            }

            set
            {
                if (currentThingInfo == value)
                {
                    return;
                }
                currentThingInfo = value;
                RaisePropertyChanged(CurrentThingInfoPropertyName);
            }
        }
        #endregion

        #region NewCmd
        private DelegateCommand newCmd;
        public DelegateCommand NewCmd
        {
            get
            {
                return newCmd ??
                      (newCmd = new DelegateCommand(() =>
                      {
                          // The buffer may carry IsSelected = true from a selected item; without
                          // this line the added copy would be selected and would be caught by
                          // DeleteCmd or CopyCmd.
                          CurrentThingInfo.IsSelected = false;
                          // Clone copies the writable properties into a new instance, so later
                          // edits to the buffer do not change the added item; dictionary values
                          // stay shared references.
                          ThingInfos.Add(CurrentThingInfo.Clone() as ThingInfoViewModel);
                          CurrentThingInfo = new ThingInfoViewModel();
                          DataChanged?.Invoke();
                          // Setting the selection to null replaces the buffer once more with an
                          // empty record.
                          SelectThingInfo = null;
                      }, () =>
                      {
                          // Enabled only when the buffer has at least one non-blank text property
                          // counted by ToString.
                          return (CurrentThingInfo.ToString() ?? "") != "";
                      }));
            }
        }
        #endregion

        #region ModifyCmd
        private DelegateCommand modifyCmd;
        public DelegateCommand ModifyCmd
        {
            get
            {
                return modifyCmd ??
                      (modifyCmd = new DelegateCommand(() =>
                      {
                          // The selected item is updated in place and then reassigned, which
                          // reruns the SelectThingInfo setter and copies the item back into the
                          // buffer.
                          SelectThingInfo = CurrentThingInfo.CopyTo(SelectThingInfo);
                          // An in-place change raises no CollectionChanged, so the summary string
                          // is rebuilt by hand.
                          updateDetails(); 
                          DataChanged?.Invoke();
                      }, () =>
                      {
                          return this.SelectThingInfo != null && (CurrentThingInfo.ToString() ?? "") != "";
                      }));
            }
        }
        #endregion

        #region DeleteCmd
        private DelegateCommand deleteCmd;
        /// <summary>
        /// 删除物品
        /// </summary>
        public DelegateCommand DeleteCmd
        {
            get
            {
                return deleteCmd ??
                       (deleteCmd = new DelegateCommand(() =>
                       {
                           // Removes every item flagged IsSelected, which may be more than the one
                           // held in SelectThingInfo.
                           ThingInfos.RemoveAll((info) => { return info.IsSelected; });
                           this.DataChanged?.Invoke();
                       }, () =>
                       {
                           return this.ThingInfos != null && this.ThingInfos.Any(c => c.IsSelected);
                       }));
            }
        }
        #endregion

        #region ResetCmd

        private DelegateCommand resetCmd;
        /// <summary>
        /// 重置命令
        /// </summary>
        public DelegateCommand ResetCmd
        {
            get
            {
                return resetCmd ??
                      (resetCmd = new DelegateCommand(() =>
                      {
                          // Replaces the buffer and clears the selection; the previously selected
                          // item keeps its IsSelected flag.
                          CurrentThingInfo = new ThingInfoViewModel();
                          this.SelectThingInfo = null;
                      }));
            }
        }
        #endregion

        #region PreviewMouseLeftButtonUpCmd
        private DelegateCommand<System.Windows.Input.MouseButtonEventArgs> _previewMouseLeftButtonUpCmd;
        /// <summary>
        /// 鼠标左键抬起
        /// </summary>
        public DelegateCommand<System.Windows.Input.MouseButtonEventArgs> PreviewMouseLeftButtonUpCmd
        {
            get
            {
                return _previewMouseLeftButtonUpCmd ?? (_previewMouseLeftButtonUpCmd =
                           new DelegateCommand<System.Windows.Input.MouseButtonEventArgs>((e) =>
                           {
                               // Reapplies the current selection, so a click on the already
                               // selected row discards unsaved buffer edits and reloads that item.
                               if (selectThingInfo != null)
                               {
                                   SelectThingInfo = selectThingInfo;
                               }
                           })); ;
            }
        }
        #endregion

        #region CopyCmd

        private DelegateCommand _copyCmd;

        public DelegateCommand CopyCmd
        {
            get
            {
                return _copyCmd ?? (_copyCmd =
                           new DelegateCommand((() =>
                           {
                               // The cache is a static member shared by all instances, so each
                               // copy replaces whatever an earlier copy stored.
                               InfosCache.ThingInfos.Clear();
                               (from c in ThingInfos where c.IsSelected select c).ToList().ForEach(info =>
                               {
                                   // Copies are stored so that later edits to the list do not
                                   // reach the cache; they keep IsSelected = true from their
                                   // source.
                                   var target = new ThingInfoViewModel();
                                   info.CopyTo(target);
                                   InfosCache.ThingInfos.Add(target);
                               });
                           }),
                               () => this.ThingInfos != null && this.ThingInfos.Any(c => c.IsSelected)));
            }
        }

        #endregion

        #region PasteCmd

        private DelegateCommand _pasteCmd;

        public DelegateCommand PasteCmd
        {
            get
            {
                return _pasteCmd ?? (_pasteCmd = new DelegateCommand(() =>
                      {
                          // An empty cache changes nothing and raises no DataChanged.
                          if (InfosCache.ThingInfos != null && InfosCache.ThingInfos.Count > 0)
                          {
                              InfosCache.ThingInfos.ForEach(info =>
                             {
                                 // Each paste makes fresh copies, so pasting twice adds two
                                 // independent sets and leaves the cache intact.
                                 var target = new ThingInfoViewModel();
                                 info.CopyTo(target);
                                 // Cleared because the cached copies carry the selected flag from
                                 // CopyCmd.
                                 target.IsSelected = false;
                                 this.ThingInfos.Add(target);
                             });
                              this.DataChanged?.Invoke();
                          }
                      }));
            }
        }

        #endregion

        /// <summary>
        /// 数据改变
        /// </summary>
        public event Action DataChanged;

        public ThingInfosViewModel()
        {
            // Skipped in design mode, so the summary string is not kept up to date there.
            if (!ViewModelBase.IsInDesignMode)
                this.ThingInfos.CollectionChanged += (s, e) =>
                 {
                     this.updateDetails();
                 };
        }

        /// <summary>
        /// Rebuilds ThingInfosStr from scratch on every call; an empty list yields an empty string.
        /// </summary>
        private void updateDetails()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in this.ThingInfos)
            {
                sb.Append(item.ToString());
                sb.Append("、");
            }
            ThingInfosStr = sb.ToString();
        }
    }

    /// <summary>
    /// A single item record whose text form comes from its string properties; it serves both as a
    /// list entry and as the editing buffer.
    /// </summary>
    public class ThingInfoViewModel : ViewModelBase, ICloneable
    {
        #region Name
        public const string NamePropertyName = "Name";

        private string name = null;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (name == value)
                {
                    return;
                }
                name = value;
                RaisePropertyChanged(NamePropertyName);
            }
        }
        #endregion

        #region DetailName
        public const string DetailNamePropertyName = "DetailName";

        private string detailName = null;

        /// <summary>
        /// 详细名称
        /// </summary>
        public string DetailName
        {
            get
            {
                return detailName;
            }

            set
            {
                if (detailName == value)
                {
                    return;
                }
                detailName = value;
                RaisePropertyChanged(DetailNamePropertyName);
            }
        }
        #endregion

        #region ThingNumber
        public const string ThingNumberPropteryName = "ThingNumber";

        private string thingNumber = null;
        /// <summary>
        /// 编号
        /// </summary>
        public string ThingNumber
        {
            get
            {
                return thingNumber;
            }

            set
            {
                if (thingNumber == value)
                {
                    return;
                }
                thingNumber = value;
                RaisePropertyChanged(ThingNumberPropteryName);
            }
        }
        #endregion

        #region ThingCatagory
        public const string ThingCatagoryPropertyName = "ThingCatagory";

        private INFODICTIONARY thingCatagory = null;

        /// <summary>
        /// 物品类别
        /// </summary>
        public INFODICTIONARY ThingCatagory
        {
            get
            {
                return thingCatagory;
            }

            set
            {
                if (thingCatagory == value)
                {
                    return;
                }
                thingCatagory = value;
                RaisePropertyChanged(ThingCatagoryPropertyName);
                // A null value leaves the previous text in place; a non-null value overwrites the
                // text with the entry's detail.
                if (value != null)
                {
                    ThingCatagoryText = value.detail;
                }

            }
        }

        /// <summary>
        /// Kept in the base class's property store, which raises the change event only when the
        /// value differs.
        /// </summary>
        public string ThingCatagoryText
        {
            get { return GetProperty(() => ThingCatagoryText); }
            set { SetProperty(() => ThingCatagoryText, value); }
        }

        #endregion

        #region ThingFeature
        public const string ThingFeaturePropertyName = "ThingFeature";

        private INFODICTIONARY thingFeature = null;
        /// <summary>
        /// 物品性质
        /// </summary>
        public INFODICTIONARY ThingFeature
        {
            get
            {
                return thingFeature;
            }

            set
            {
                if (thingFeature == value)
                {
                    return;
                }
                thingFeature = value;
                RaisePropertyChanged(ThingFeaturePropertyName);
                if (value != null)
                {
                    ThingFeatureText = value.detail;
                }
            }
        }

        public string ThingFeatureText
        {
            get { return GetProperty(() => ThingFeatureText); }
            set { SetProperty(() => ThingFeatureText, value); }
        }
        #endregion


        #region ThingDescirption
        public const string ThingDescirptionPropertyName = "ThingDescirption";

        /// <summary>
        /// Starts as "" rather than null, unlike the other text fields; ToString skips blank
        /// strings either way.
        /// </summary>
        private string thingDescription = "";
        /// <summary>
        /// 描述 
        /// </summary>
        public string ThingDescirption
        {
            get
            {
                return thingDescription;
            }

            set
            {
                if (thingDescription == value)
                {
                    return;
                }
                thingDescription = value;
                RaisePropertyChanged(ThingDescirptionPropertyName);
            }
        }
        #endregion

        #region Description

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            // Recomputed from ToString after every other property change, so it shows the item's
            // current text.
            get { return GetProperty(() => Description); }
            set { SetProperty(() => Description, value); }
        }


        #endregion

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return GetProperty(() => IsSelected); }
            set { SetProperty(() => IsSelected, value); }
        }

        #region 方法

        /// <summary>
        /// Copies every public writable property into the target and returns that same target,
        /// including IsSelected, Description and the text fields; reference values end up shared. A
        /// null target makes SetValue throw.
        /// </summary>
        internal ThingInfoViewModel CopyTo(ThingInfoViewModel thingInfo)
        {
            foreach (var p in this.GetType().GetProperties())
            {
                if (p.CanWrite)
                    p.SetValue(thingInfo, p.GetValue(this, null), null);
            }
            return thingInfo;
        }

        public ThingInfoViewModel()
        {
            // Subscribing to its own change event keeps Description in step with the other
            // properties.
            PropertyChanged += ThingInfoViewModel_PropertyChanged;
        }

        private void ThingInfoViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Skipping Description avoids recomputing it in response to its own change.
            if (e.PropertyName != "Description")
            {
                Description = this.ToString();
            }

        }

        /// <summary>
        /// Joins the non-blank string property values, each followed by two spaces. It takes
        /// properties in the order reflection returns them and stops at Description, so Description
        /// and anything after it are left out; dictionary values count only through their text
        /// properties. With Name "knife", ThingNumber "7" and the other strings blank, the result
        /// is "knife  7  ".
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var p in this.GetType().GetProperties())
            {
                if (p.Name == "Description")
                    break;
                var value = p.GetValue(this, null);
                if (value != null && value is string)
                {
                    var str = value.ToString();
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        sb.Append(str);
                        sb.Append("  ");
                    }
                }
            }
            return sb.ToString();

        }
        /// <summary>
        /// 复制所有可写属性
        /// </summary>     
        /// <returns></returns>
        public object Clone()
        {
            // A shallow copy: dictionary entries are shared with the source.
            return CopyTo(new ThingInfoViewModel());
        }

        /// <summary>
        /// 得到物品的信息类型
        /// </summary>
        /// <returns></returns>
        public ThingInfo ToThingInfo()
        {
            // Carries both the dictionary values and their texts.
            return new ThingInfo()
            {
                Name = this.Name,
                DetailName = this.DetailName,
                ThingNumber = this.ThingNumber,
                ThingCatagory = this.ThingCatagory,
                ThingFeature = this.ThingFeature,
                ThingDescirption = this.ThingDescirption,
                ThingCatagoryText = ThingCatagoryText,
                ThingFeatureText = ThingFeatureText
            };
        }

        //从物品的信息类型对象更改属性
        public void FromThingInfo(ThingInfo info)
        {
            Name = info.Name;
            DetailName = info.DetailName;
            ThingNumber = info.ThingNumber;
            ThingCatagory = info.ThingCatagory;
            ThingFeature = info.ThingFeature;
            ThingDescirption = info.ThingDescirption;
            // Texts are assigned after the dictionary values because those setters overwrite the
            // text with the entry's detail; this order keeps the stored texts.
            ThingCatagoryText = info.ThingCatagoryText;
            ThingFeatureText = info.ThingFeatureText;
        }



        /// <summary>
        /// 从物品信息类型对象更改属性
        /// </summary>
        /// <param name="info"></param>
        public void FromInfoArticleEntity(LansaLin.Models.Entities.InfoArticle info)
        {
            Name = info.wpmc;
            DetailName = info.wpxxmc;
            // Writes the backing field, so this line raises no ThingNumber change event.
            thingNumber = info.wpbh;
            // A code missing from the dictionary is kept as plain text; a known code sets the
            // dictionary value, raises its change event and fills its text.
            SetProValue(InfoDictionaryKinds.物品类别, info.wplb, ref thingCatagory, "ThingCatagoryText");
            SetProValue(InfoDictionaryKinds.物品性质, info.wpxz, ref thingFeature, "ThingFeatureText");
            ThingDescirption = info.wpsm;
        }

        /// <summary>
        /// True when the case dictionary holds an entry with this kind and code.
        /// </summary>
        private bool IsExit(string kind, string code)
        {
            return CaseInfoDictionaryMng.Instance.InfoDictionaries.Any(p => p.kind == kind && p.code == code);
        }

        /// <summary>
        /// proName names the text property. The dictionary field arrives by reference, so the
        /// setter's change event and text update are replaced by the steps below.
        /// </summary>
        private void SetProValue(string kind, string code, ref INFODICTIONARY di, string proName)
        {
            if (!IsExit(kind,code))
            {
                // An unknown code is shown as text and leaves the dictionary field unchanged.
                this.GetType().GetProperty(proName).SetValue(this, code, null);
            }
            else
            {
                di = CaseInfoDictionaryMng.Instance.GetInfoDictionaryByCode(kind, code);
                // Strips the "Text" suffix to name the dictionary property: "ThingCatagoryText"
                // becomes "ThingCatagory".
                RaisePropertyChanged(proName.Substring(0, proName.Length - "Text".Length));
                if (di != null)
                    this.GetType().GetProperty(proName).SetValue(this, di.detail, null);
            }
        }

        /// <summary>
        /// 转换为物品信息类型
        /// </summary>
        /// <returns></returns>
        public LansaLin.Models.Entities.InfoArticle ToInfoArticleEntity()
        {
            // A dictionary value is sent as its code; when ToCode yields null, the text is sent
            // instead. This matches FromInfoArticleEntity, which keeps unknown codes as text.
            return new LansaLin.Models.Entities.InfoArticle()
            {
                wpmc = this.Name,
                wpxxmc = this.DetailName,
                wpbh = this.ThingNumber,
                wplb = INFODICTIONARY.ToCode(ThingCatagory) ?? this.ThingCatagoryText,
                wpxz = INFODICTIONARY.ToCode(ThingFeature) ?? this.ThingFeatureText,
                wpsm = this.ThingDescirption
            };
        }
        #endregion
    }
}
