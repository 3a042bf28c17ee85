/*
 * Holds vehicle-track lookup dictionaries as bindable collections and picks which source's entries
 * each category collection shows. The categories are plate color, plate type, vehicle color,
 * vehicle type and driving direction. Init loads a merged list on a background task in this order:
 * a base service call, a local JSON file, then four per-source service calls whose entries replace
 * earlier ones with the same kind and code. It then assigns DictionariesCollection on the UI
 * dispatcher. On the shared Default instance that assignment raises PropertyChanged, which reruns
 * UpdateDictionaries with the search type kept in a static field, so the category collections are
 * rebuilt from the new list. The Convert methods map an entry to the entry with the same detail
 * text under another source's kind.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Collections.Specialized;
using log4net;
using LansaLin.Entities;
using LansaLin.Entities.VehicleTrackModels;
using System.IO;
using Newtonsoft.Json;
using LansaLin.Service;
using ServerContext = LansaLin.Service.ServerContext;
using System.Threading.Tasks;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using System.Windows;
using LansaLin.Service.Enum;
using DevExpress.Mvvm;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// Bindable view model reached mostly through the static Default instance. The static
    /// constructor attaches change handlers to Default and to no other instance.
    /// </summary>
    public class VehicleTrackDictionaryManage : ViewModelBase
    {
        //是否已经初始化
        private bool _isInit = false;
        //当前的类型
        private static VehicleEnum.SearchTypeEnum _searchType = VehicleEnum.SearchTypeEnum.All;
        /// <summary>
        ///  日志
        /// </summary>
        internal static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 构造函数
        /// </summary>
        public VehicleTrackDictionaryManage()
        {
            // Starts with an empty collection, so ToString and the Convert methods, which read
            // DictionariesCollection, already work before Init has run.
            DictionariesCollection = new ObservableCollection<INFODICTIONARY>();

            // The designer path returns early; at runtime the constructor does no more either, so
            // both paths leave only the empty collection.
            if (IsInDesignMode)
            {
                return;
            }
        }

        /// <summary>
        /// Runs once, before the type is first used. It builds the shared Default instance and,
        /// outside the designer, wires its handlers. Instances created with new get no handlers, so
        /// replacing their DictionariesCollection does not rebuild their category lists.
        /// </summary>
        static VehicleTrackDictionaryManage()
        {
            Default = new VehicleTrackDictionaryManage();
            if (!IsInDesignMode)
            {
                // When Init replaces DictionariesCollection on Default, this handler refilters the
                // category collections.
                Default.PropertyChanged += new PropertyChangedEventHandler(Default_PropertyChanged);
                // Subscribes to the collection object that exists at this point. A collection
                // assigned later by Init is a new object and is not subscribed here.
                Default.DictionariesCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(DictionariesCollection_CollectionChanged);
            }
        }
        /// <summary>
        /// 所有的字典集合
        /// </summary>
        public ObservableCollection<INFODICTIONARY> DictionariesCollection
        {
            // GetProperty and SetProperty keep the value in the ViewModelBase property store and
            // raise PropertyChanged under the property's name. Default_PropertyChanged matches
            // that name as a literal string.
            get { return GetProperty(() => DictionariesCollection); }
            set { SetProperty(() => DictionariesCollection, value); }
        }
        /// <summary>
        /// 当前的静态实例
        /// </summary>
        public static VehicleTrackDictionaryManage Default
        {
            // Assigned only by the static constructor.
            get;
            private set;
        }
        /// <summary>
        /// 车辆号牌颜色的字典数据
        /// </summary>
        public ObservableCollection<INFODICTIONARY> LicensePlateColorCollection
        {
            get { return GetProperty(() => LicensePlateColorCollection); }
            set { SetProperty(() => LicensePlateColorCollection, value); }
        }
        /// <summary>
        /// 车辆品牌的字典数据
        /// </summary>
        public ObservableCollection<INFODICTIONARY> BrandCollection
        {
            get { return GetProperty(() => BrandCollection); }
            set { SetProperty(() => BrandCollection, value); }
        }
        /// <summary>
        /// 车辆号牌种类的字典数据
        /// </summary>
        public ObservableCollection<INFODICTIONARY> LicensePlateTypeCollection
        {
            get { return GetProperty(() => LicensePlateTypeCollection); }
            set { SetProperty(() => LicensePlateTypeCollection, value); }
        }
        /// <summary>
        /// 车辆颜色的字典数据
        /// </summary>
        public ObservableCollection<INFODICTIONARY> VehicleColorCollection
        {
            get { return GetProperty(() => VehicleColorCollection); }
            set { SetProperty(() => VehicleColorCollection, value); }
        }
        /// <summary>
        /// 车辆类型的字典数据
        /// </summary>
        public ObservableCollection<INFODICTIONARY> VehicleTypeCollection
        {
            get { return GetProperty(() => VehicleTypeCollection); }
            set { SetProperty(() => VehicleTypeCollection, value); }
        }
        /// <summary>
        /// 行驶方向的字典数据
        /// </summary>
        public ObservableCollection<INFODICTIONARY> DrivedDirectionCollection
        {
            get { return GetProperty(() => DrivedDirectionCollection); }
            set { SetProperty(() => DrivedDirectionCollection, value); }
        }
        /// <summary>
        /// Attached only to Default, so sender is that instance.
        /// </summary>
        private static void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            VehicleTrackDictionaryManage dic = sender as VehicleTrackDictionaryManage;
            // Compares against the literal property name, so renaming the property without
            // changing this string stops the automatic rebuild.
            if (e.PropertyName == "DictionariesCollection")
            {
                // Reuses the last chosen search type, so a reload keeps the user's source. Before
                // any selection the type is All.
                dic?.UpdateDictionaries(_searchType);
            }
        }

        private static void DictionariesCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            VehicleTrackDictionaryManage dic = sender as VehicleTrackDictionaryManage;
            // Does nothing when the sender cannot be cast to this view model; otherwise it
            // rebuilds using the last search type.
            dic?.UpdateDictionaries(_searchType);
        }



        /// <summary>
        /// Projects the merged list onto the unprefixed kinds used by the Internal search type, and
        /// is reached only through UpdateDictionaries(Internal). Unlike every other branch, it also
        /// refills BrandCollection.
        /// </summary>
        private void UpdateDictionaries()
        {
            // Reads from Default rather than this, so on any other instance the result reflects
            // Default's data.
            var collection = Default.DictionariesCollection;
            //车辆号牌颜色的字典数据
            LicensePlateColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.LicensePlateColor));
            //车辆品牌的字典数据
            BrandCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, ""));
            //车辆号牌种类的字典数据
            LicensePlateTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.LicensePlateType));
            //车辆颜色的字典数据
            VehicleColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.VehicleColor));
            //车辆类型的字典数据
            VehicleTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.VehicleType));
            //行驶方向的字典数据
            DrivedDirectionCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.DrivedDirection));
        }

        //初始化字典数据
        public void Init()
        {
            // Runs on a thread-pool task, so the service calls and the file read do not block the
            // caller. Init returns at once, and the data appears later through the
            // DictionariesCollection change.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Locking this serializes concurrent Init calls on one instance. A second call
                    // waits for the first, then finds _isInit set and does nothing.
                    lock (this)
                    {
                        // The flag is set only after the dispatcher assignment. A throw that
                        // escapes to the outer catch before that point leaves it false, so a later
                        // Init can load again.
                        if (!_isInit)
                        {
                            log.Debug("开始初始化车辆轨迹基础字典信息");
                            // Accumulates every source in order; later sources override earlier
                            // entries with the same kind and code.
                            List<INFODICTIONARY> dataColection = null;
                            try
                            {
                                // Base dictionaries. An exception is only logged, and a null
                                // result becomes an empty list so the later merges still run.
                                dataColection = ServerContext.VehicleTrackService.GetDictionaries("");
                            }
                            catch (Exception ex)
                            {
                                log.Debug("初始化市局及华尊车辆轨迹基础字典信息失败", ex);
                            }
                            // Also reached when the call above threw, since dataColection then
                            // stays null.
                            if (dataColection == null)
                            {
                                log.Debug("初始化市局及华尊车辆轨迹基础字典信息完毕：null");
                                dataColection = new List<INFODICTIONARY>();
                            }
                            try
                            {
                                // The local file is optional. A missing file, invalid JSON or a
                                // null deserialization result (AddRange throws on null) is logged
                                // here, and merging goes on with the service sources.
                                try
                                {
                                    //添加字典
                                    var jsonStr = File.ReadAllText("ALLDicJson.txt", Encoding.UTF8);
                                    // The relative file name is resolved against the process's
                                    // current working directory.
                                    List<INFODICTIONARY> listInfo = JsonConvert.DeserializeObject<List<INFODICTIONARY>>(jsonStr);
                                    dataColection.AddRange(listInfo);

                                }
                                catch (Exception ex)
                                {
                                    LogHelper.Logger.Error("读取车纹识别全部搜索方式字典异常：", ex);
                                }

                                //交警查询
                                string[] kinds = new string[] { VehicleInfoDictionaryKinds.TpLicensePlateColor, VehicleInfoDictionaryKinds.TpLicensePlateType, VehicleInfoDictionaryKinds.TpVehicleColor, VehicleInfoDictionaryKinds.TpVehicleType, VehicleInfoDictionaryKinds.TpDrivedDirection };
                                // The service gets all kinds as one comma-joined string; for
                                // example, kinds A, B and C become "A,B,C".
                                string kind = string.Join(",", kinds);
                                // Reread before each request. If there is no current user, reading
                                // UserId throws, the outer catch logs it, the remaining sources
                                // are skipped, and what was merged so far is still published
                                // below.
                                var user = XHBase.CurrentUser;
                                var list = ServerContext.VehicleTrackService.GetTrafficPoliceDictionaries(user.UserId, kind);
                                // A null or empty reply leaves the merged list unchanged.
                                if (list != null && list.Count > 0)
                                {
                                    list.ForEach(d =>
                                    {
                                        // For each returned entry, the first existing entry with
                                        // the same kind and code is removed. Find yields null when
                                        // nothing matches, and Remove(null) then removes nothing.
                                        // Example: existing {K, 01, A} plus returned {K, 01, B}
                                        // leaves only {K, 01, B}.
                                        dataColection.Remove(dataColection.Find(dd => dd.kind == d.kind && dd.code == d.code));

                                    });
                                    // Appended after the removals, so overriding entries move to
                                    // the end of the list. Duplicates inside the reply itself are
                                    // all kept.
                                    dataColection.AddRange(list);
                                }
                                //市局查询
                                kinds = new string[] { VehicleInfoDictionaryKinds.BKLicensePlateColor, VehicleInfoDictionaryKinds.BKLicensePlateType, VehicleInfoDictionaryKinds.BKVehicleColor, VehicleInfoDictionaryKinds.BKVehicleType, VehicleInfoDictionaryKinds.BKDrivedDirection };
                                // Same override merge as above, applied to the BK-prefixed kinds.
                                kind = string.Join(",", kinds);
                                user = XHBase.CurrentUser;
                                list = ServerContext.VehicleTrackService.GetTrafficPoliceDictionaries(user.UserId, kind);
                                if (list != null && list.Count > 0)
                                {
                                    list.ForEach(d =>
                                    {
                                        dataColection.Remove(dataColection.Find(dd => dd.kind == d.kind && dd.code == d.code));
                                    });
                                    // Entries from this reply override matching pairs from the
                                    // base, the file and the Tp reply.
                                    dataColection.AddRange(list);
                                }
                                //华尊查询
                                kinds = new string[] { VehicleInfoDictionaryKinds.HzLicensePlateColor, VehicleInfoDictionaryKinds.HzLicensePlateType, VehicleInfoDictionaryKinds.HzVehicleType, VehicleInfoDictionaryKinds.HzVehicleColor };
                                // The Hz and Xnkk requests name four kinds and no
                                // driving-direction kind, so any such entries can only come from
                                // the earlier sources.
                                kind = string.Join(",", kinds);
                                user = XHBase.CurrentUser;
                                list = ServerContext.VehicleTrackService.GetTrafficPoliceDictionaries(user.UserId, kind);
                                if (list != null && list.Count > 0)
                                {
                                    list.ForEach(d =>
                                    {
                                        dataColection.Remove(dataColection.Find(dd => dd.kind == d.kind && dd.code == d.code));
                                    });
                                    // Same remove-then-append override as in the earlier sources.
                                    dataColection.AddRange(list);
                                }
                                //携呢卡口查询
                                kinds = new string[] { VehicleInfoDictionaryKinds.XnkkLicensePlateColor, VehicleInfoDictionaryKinds.XnkkLicensePlateType, VehicleInfoDictionaryKinds.XnkkVehicleType, VehicleInfoDictionaryKinds.XnkkVehicleColor };
                                // Xnkk kinds, merged the same way; this is the last source, so its
                                // entries win over all earlier ones.
                                kind = string.Join(",", kinds);
                                user = XHBase.CurrentUser;
                                list = ServerContext.VehicleTrackService.GetTrafficPoliceDictionaries(user.UserId, kind);
                                if (list != null && list.Count > 0)
                                {
                                    list.ForEach(d =>
                                    {
                                        dataColection.Remove(dataColection.Find(dd => dd.kind == d.kind && dd.code == d.code));
                                    });
                                    // After this, dataColection holds the complete merged list
                                    // that will be published.
                                    dataColection.AddRange(list);
                                }
                            }
                            catch (Exception ex)
                            {
                                // One handler covers all four service sources, so a throw in any
                                // of them skips every source after it.
                                log.Error("初始化交警车辆轨迹基础字典信息失败", ex);
                            }
                            // Assigned on the UI thread because the change notifications drive
                            // bound controls. Invoke blocks this task until the assignment and the
                            // category rebuild it triggers have finished.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // A new collection object, so SetProperty always sees a change and
                                // raises PropertyChanged, which leads to UpdateDictionaries on
                                // Default.
                                DictionariesCollection = new ObservableCollection<INFODICTIONARY>(dataColection);
                                // ToString emits one line per entry, so this debug message grows
                                // with the whole dictionary.
                                log.Debug($"初始化车辆轨迹基础字典信息完毕,共{this.DictionariesCollection.Count}个：{this.ToString()}");
                            });
                            // Set even if some sources failed along the way, so this instance will
                            // not load them again.
                            _isInit = true;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Catches anything else from the task body, such as a dispatcher failure. The
                    // task is never awaited, so this log is the only trace.
                    log.Error("初始化车辆轨迹基础字典信息失败", ex);
                }
            });
        }

        /// <summary>
        /// Stores the type in the static field, which all instances share. It then rebuilds the
        /// five category collections from Default's merged list using that source's kind constants,
        /// replacing each with a new object so bound controls refresh. A value matched by no branch
        /// changes nothing, not even the stored type.
        /// </summary>
        public void UpdateDictionaries(VehicleEnum.SearchTypeEnum type)
        {
            // Huazun has no driving-direction kind here, so the direction list is set empty.
            // BrandCollection is left as is in this branch and all other non-Internal branches.
            if (type == VehicleEnum.SearchTypeEnum.Huazun)
            {
                _searchType = VehicleEnum.SearchTypeEnum.Huazun;
                // Always reads Default's list, whichever instance this method is called on.
                var collection = Default.DictionariesCollection;
                //车辆号牌颜色的字典数据
                LicensePlateColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.HzLicensePlateColor));
                //车辆号牌种类的字典数据
                LicensePlateTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.HzLicensePlateType));
                //车辆颜色的字典数据
                VehicleColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.HzVehicleColor));
                //车辆类型的字典数据
                VehicleTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.HzVehicleType));
                //行驶方向的字典数据
                DrivedDirectionCollection = new ObservableCollection<INFODICTIONARY>();
            }
            else if (type == VehicleEnum.SearchTypeEnum.Internal)
            {
                _searchType = VehicleEnum.SearchTypeEnum.Internal;
                // Delegates to the private overload, which also fills BrandCollection.
                UpdateDictionaries();
            }
            else if (type == VehicleEnum.SearchTypeEnum.Traffic)
            {
                // Traffic uses the Tp-prefixed kinds for all five categories, including driving
                // direction.
                _searchType = VehicleEnum.SearchTypeEnum.Traffic;
                var collection = Default.DictionariesCollection;
                //车辆号牌颜色的字典数据
                LicensePlateColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.TpLicensePlateColor));
                //车辆号牌种类的字典数据
                LicensePlateTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.TpLicensePlateType));
                //车辆颜色的字典数据
                VehicleColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.TpVehicleColor));
                //车辆类型的字典数据
                VehicleTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.TpVehicleType));
                //行驶方向的字典数据
                DrivedDirectionCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.TpDrivedDirection));
            }
            else if (type == VehicleEnum.SearchTypeEnum.BeiKe)
            {
                // BeiKe uses the BK-prefixed kinds for all five categories.
                _searchType = VehicleEnum.SearchTypeEnum.BeiKe;
                var collection = Default.DictionariesCollection;
                //车辆号牌颜色的字典数据
                LicensePlateColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.BKLicensePlateColor));
                //车辆号牌种类的字典数据
                LicensePlateTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.BKLicensePlateType));
                //车辆颜色的字典数据
                VehicleColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.BKVehicleColor));
                //车辆类型的字典数据
                VehicleTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.BKVehicleType));
                //行驶方向的字典数据
                DrivedDirectionCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.BKDrivedDirection));
            }
            else if (type == VehicleEnum.SearchTypeEnum.Xiane)
            {
                // Xiane uses the Xnkk-prefixed kinds. Its direction entries can only come from the
                // base call or the local file, because Init's Xnkk request names no direction
                // kind.
                _searchType = VehicleEnum.SearchTypeEnum.Xiane;
                var collection = Default.DictionariesCollection;
                //车辆号牌颜色的字典数据
                LicensePlateColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.XnkkLicensePlateColor));
                //车辆号牌种类的字典数据
                LicensePlateTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.XnkkLicensePlateType));
                //车辆颜色的字典数据
                VehicleColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.XnkkVehicleColor));
                //车辆类型的字典数据
                VehicleTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.XnkkVehicleType));
                //行驶方向的字典数据
                DrivedDirectionCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.XnkkDrivedDirection));
            }
            else if (type == VehicleEnum.SearchTypeEnum.All)
            {
                // All, like Huazun, leaves the driving-direction list empty.
                _searchType = VehicleEnum.SearchTypeEnum.All;
                var collection = Default.DictionariesCollection;
                //车辆号牌颜色的字典数据
                LicensePlateColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.AllLicensePlateColor));
                //车辆号牌种类的字典数据
                LicensePlateTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.AllLicensePlateType));
                //车辆颜色的字典数据
                VehicleColorCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.AllVehicleColor));
                //车辆类型的字典数据
                VehicleTypeCollection = new ObservableCollection<INFODICTIONARY>(INFODICTIONARY.FindDictionariesByKind(collection, VehicleInfoDictionaryKinds.AllVehicleType));
                //行驶方向的字典数据
                DrivedDirectionCollection = new ObservableCollection<INFODICTIONARY>();
            }
        }

        /// <summary>
        /// Used by Init's completion log. Returns every entry, one per line, or an empty string
        /// when the collection is null.
        /// </summary>
        public override string ToString()
        {
            if (DictionariesCollection != null)
            {
                var sb = new StringBuilder();
                foreach (var dic in DictionariesCollection)
                {
                    sb.AppendLine(dic.ToString());
                }
                return sb.ToString();
            }
            return "";
        }

        /// <summary>
        /// Translates a plate-color entry into the matching entry of another source. The match is
        /// on exact detail text (ordinal, case-sensitive), not on code. Every non-null input yields
        /// a new object, so callers never hold a reference into DictionariesCollection.
        /// </summary>
        public INFODICTIONARY ConvertPlateColorToAppointed(VehicleEnum.SearchTypeEnum type, INFODICTIONARY info)
        {
            // A null input gives a null result; it is the only input that does.
            if (info == null)
            {
                return null;
            }
            // Fallback copy of the input, returned unchanged when the target kind has no entry
            // with the same detail.
            INFODICTIONARY result = new INFODICTIONARY()
            {
                code = info.code,
                detail = info.detail,
                kind = info.kind
            };
            // The All key is the default, used for the All type and any value the switch does not
            // list.
            string key = VehicleInfoDictionaryKinds.AllLicensePlateColor;
            switch (type)
            {
                case VehicleEnum.SearchTypeEnum.Traffic:
                    key = VehicleInfoDictionaryKinds.TpLicensePlateColor;
                    break;
                case VehicleEnum.SearchTypeEnum.Huazun:
                    key = VehicleInfoDictionaryKinds.HzLicensePlateColor;
                    break;
                case VehicleEnum.SearchTypeEnum.BeiKe:
                    key = VehicleInfoDictionaryKinds.BKLicensePlateColor;
                    break;
                case VehicleEnum.SearchTypeEnum.Internal:
                    key = VehicleInfoDictionaryKinds.LicensePlateColor;
                    break;
                case VehicleEnum.SearchTypeEnum.Xiane:
                    key = VehicleInfoDictionaryKinds.XnkkLicensePlateColor;
                    break;
                default:
                    break;
            }
            // Searches this instance's DictionariesCollection rather than Default's. An empty
            // collection yields the input copy.
            var items = DictionariesCollection.Where(i => i.kind == key).ToList();
            if (items.Count > 0)
            {
                // The first match wins when several entries of the target kind share a detail.
                // Example: input {code 1, detail D} and a target entry {code 7, detail D} give
                // {code 7, detail D, target kind}.
                var item = items.FirstOrDefault(i => i.detail == info.detail);
                if (item != null)
                {
                    // Copies the found entry's fields rather than returning the stored object
                    // itself.
                    result = new INFODICTIONARY() { code = item.code, detail = item.detail, kind = item.kind };
                }
            }
            return result;
        }
        /// <summary>
        /// Same lookup for vehicle colors: the key comes from the type, the match is on detail, and
        /// the input copy is returned when nothing matches.
        /// </summary>
        public INFODICTIONARY ConvertVehicleColorToAppointed(VehicleEnum.SearchTypeEnum type, INFODICTIONARY info)
        {
            if (info == null)
            {
                return null;
            }
            INFODICTIONARY result = new INFODICTIONARY()
            {
                code = info.code,
                detail = info.detail,
                kind = info.kind
            };
            // Defaults to the All vehicle-color kind for All and for any value the switch does not
            // list.
            string key = VehicleInfoDictionaryKinds.AllVehicleColor;
            switch (type)
            {
                case VehicleEnum.SearchTypeEnum.Traffic:
                    key = VehicleInfoDictionaryKinds.TpVehicleColor;
                    break;
                case VehicleEnum.SearchTypeEnum.Huazun:
                    key = VehicleInfoDictionaryKinds.HzVehicleColor;
                    break;
                case VehicleEnum.SearchTypeEnum.BeiKe:
                    key = VehicleInfoDictionaryKinds.BKVehicleColor;
                    break;
                case VehicleEnum.SearchTypeEnum.Internal:
                    key = VehicleInfoDictionaryKinds.VehicleColor;
                    break;
                case VehicleEnum.SearchTypeEnum.Xiane:
                    key = VehicleInfoDictionaryKinds.XnkkVehicleColor;
                    break;
                default:
                    break;
            }
            // Filters this instance's list by the chosen kind before matching on detail.
            var items = DictionariesCollection.Where(i => i.kind == key).ToList();
            if (items.Count > 0)
            {
                var item = items.FirstOrDefault(i => i.detail == info.detail);
                if (item != null)
                {
                    result = new INFODICTIONARY() { code = item.code, detail = item.detail, kind = item.kind };
                }
            }
            // Always a fresh object, either the input copy or the matched entry's copy.
            return result;
        }
        /// <summary>
        /// Same lookup for vehicle types. Internal maps to the unprefixed VehicleType kind, and
        /// each other source maps to its prefixed kind.
        /// </summary>
        public INFODICTIONARY ConvertVehicleTypeToAppointed(VehicleEnum.SearchTypeEnum type, INFODICTIONARY info)
        {
            if (info == null)
            {
                return null;
            }
            INFODICTIONARY result = new INFODICTIONARY()
            {
                code = info.code,
                detail = info.detail,
                kind = info.kind
            };
            // Defaults to the All vehicle-type kind when the type is All or is not listed in the
            // switch.
            string key = VehicleInfoDictionaryKinds.AllVehicleType;
            switch (type)
            {
                case VehicleEnum.SearchTypeEnum.Traffic:
                    key = VehicleInfoDictionaryKinds.TpVehicleType;
                    break;
                case VehicleEnum.SearchTypeEnum.Huazun:
                    key = VehicleInfoDictionaryKinds.HzVehicleType;
                    break;
                case VehicleEnum.SearchTypeEnum.BeiKe:
                    key = VehicleInfoDictionaryKinds.BKVehicleType;
                    break;
                case VehicleEnum.SearchTypeEnum.Internal:
                    key = VehicleInfoDictionaryKinds.VehicleType;
                    break;
                case VehicleEnum.SearchTypeEnum.Xiane:
                    key = VehicleInfoDictionaryKinds.XnkkVehicleType;
                    break;
                default:
                    break;
            }
            // An empty filter result skips matching and keeps the input copy.
            var items = DictionariesCollection.Where(i => i.kind == key).ToList();
            if (items.Count > 0)
            {
                var item = items.FirstOrDefault(i => i.detail == info.detail);
                if (item != null)
                {
                    // Takes code, detail and kind from the matched target entry, so the caller
                    // receives that source's code.
                    result = new INFODICTIONARY() { code = item.code, detail = item.detail, kind = item.kind };
                }
            }
            // Null only when info was null; otherwise a fresh copy.
            return result;
        }
    }
}
