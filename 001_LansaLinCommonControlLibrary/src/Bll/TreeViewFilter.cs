/*
 * Filters and sorts a camera tree made of nested ObservableCollection<CameraInfoViewModel>
 * collections, where each node's CameraTrees holds its children. One shared instance holds
 * checkbox-style flags for unit class, camera body type and picture quality, plus an inherited
 * Keyword. Filter turns these into a per-node predicate, and DisabledFilter reports when none of
 * them is set. TraversalSetFilter and TraversalSetOrder walk the tree recursively, applying
 * SetFilter and SetTreeSort to the collection at every level. The refresh event the base class
 * uses is kept in a separate slot per channel view type, chosen by
 * ChannelViewToBoolConverter.Instance.ChannelViewType at each get or set.
 */
namespace LansaLin.CommonControlLibrary.Bll
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using Commons;
    using ViewModels;
    using Converters;
    using Entities.Enum;

    /// <summary>
    /// 树形结构过滤器
    /// </summary>
    public class TreeViewFilter : ViewFilterBase<ObservableCollection<CameraInfoViewModel>>
    {
        #region Fileds

        /// <summary>
        /// 设备直播、回放、下载界面触发过滤事件
        /// </summary>
        private RefreshFilterEvent _refreshEquipmentEvent;

        /// <summary>
        /// POI搜索界面触发过滤事件
        /// </summary>
        private RefreshFilterEvent _refreshPoiEvent;

        /// <summary>
        /// 专题界面触发过滤事件
        /// </summary>
        private RefreshFilterEvent _refreshThemeEvent;

        /// <summary>
        /// Backing field for the lazily created singleton returned by Instance.
        /// </summary>
        private static TreeViewFilter _instance;

        #endregion Fileds

        #region 过滤

        /// <summary>
        /// Each get and set dispatches on the current view type: Live and PlayBack share one slot,
        /// while POISearch and Theme each have their own. For any other view type, the getter
        /// returns whatever base.refreshEvent last held and the setter drops the value. A handler
        /// stored while Theme is current is only returned again when Theme is current.
        /// </summary>
        protected override RefreshFilterEvent refreshEvent
        {
            get
            {
                switch (ChannelViewToBoolConverter.Instance.ChannelViewType)
                {
                    case ChannelViewType.Live:
                    case ChannelViewType.PlayBack:

                        // Copying the chosen slot into base.refreshEvent keeps the base value in
                        // step with the view that is current at read time.
                        base.refreshEvent = _refreshEquipmentEvent;
                        break;
                    case ChannelViewType.POISearch:
                        base.refreshEvent = _refreshPoiEvent;
                        break;
                    case ChannelViewType.Theme:
                        base.refreshEvent = _refreshThemeEvent;
                        break;
                }
                return base.refreshEvent;
            }
            set
            {
                switch (ChannelViewToBoolConverter.Instance.ChannelViewType)
                {
                    case ChannelViewType.Live:
                    case ChannelViewType.PlayBack:
                        _refreshEquipmentEvent = value;
                        break;
                    case ChannelViewType.POISearch:
                        _refreshPoiEvent = value;
                        break;
                    case ChannelViewType.Theme:
                        _refreshThemeEvent = value;
                        break;
                }
            }
        }

        #endregion 过滤

        #region Ctors

        /// <summary>
        /// Private so that Instance is the only way to get an object; NeedSearch starts false.
        /// </summary>
        private TreeViewFilter()
        {
            //设置开始默认不主动刷新界面
            NeedSearch = false;
        }

        #endregion Ctors

        #region Properties

        /// <summary>
        /// 单例
        /// </summary>
        public static TreeViewFilter Instance
        {
            // The object is created on first access and then reused, so flags set by one caller
            // are seen by every other caller of Instance.
            get { return _instance = _instance ?? new TreeViewFilter(); }
        }

        /// <summary>
        /// 一类单位,常量值为1
        /// </summary>
        public bool IsClassOneChecked { get; set; }

        /// <summary>
        /// 二三四类单位,常量值为2,3
        /// </summary>
        public bool IsClassTwoOrThreeChecked { get; set; }

        /// <summary>
        /// 箱机,常量值为2,3,4,5
        /// </summary>
        public bool IsBoxCameraChecked { get; set; }

        /// <summary>
        /// 球机,常量值为6,7,8,9,10,11,12,13
        /// </summary>
        public bool IsDomeCameraChecked { get; set; }

        /// <summary>
        /// 高清摄像头
        /// </summary>
        public bool IsHDChecked { get; set; }

        /// <summary>
        /// 标清摄像头
        /// </summary>
        public bool IsSDChecked { get; set; }

        /// <summary>
        /// 摄像头按列表显示
        /// </summary>
        public bool IsCameraList { get; set; }

        /// <summary>
        /// 摄像头按分组显示
        /// </summary>
        public bool IsCameraGroup { get; set; }

        /// <summary>
        /// 决定是否重新刷新树,过滤和排序都需要重新绑树
        /// </summary>
        public bool NeedRefresh { get; set; }

        /// <summary>
        /// 单位类型查询谓词
        /// </summary>
        public int Constcategoryid
        {
            // Only class one checked gives 1, and only classes two/three checked gives 23. Both or
            // neither gives 0, matching Filter, which applies no unit restriction in those cases.
            get
            {
                if (IsClassOneChecked && !IsClassTwoOrThreeChecked)
                {
                    return 1;
                }
                if (!IsClassOneChecked && IsClassTwoOrThreeChecked)
                {
                    return 23;
                }
                return 0;
            }
        }

        /// <summary>
        /// 摄像头画质查询谓词
        /// </summary>
        public int Cameraquality
        {
            // Same pattern as Constcategoryid: HD only gives 1, SD only gives 2, and both or
            // neither gives 0.
            get
            {
                if (IsHDChecked && !IsSDChecked)
                {
                    return 1;
                }
                if (!IsHDChecked && IsSDChecked)
                {
                    return 2;
                }
                return 0;
            }
        }

        /// <summary>
        /// 摄像头类型查询谓词
        /// </summary>
        public int CameraType
        {
            // The dome-only case is tested first and gives 12; box-only gives 345; both or neither
            // gives 0.
            get
            {
                if (!IsBoxCameraChecked && IsDomeCameraChecked)
                {
                    return 12;
                }
                if (IsBoxCameraChecked && !IsDomeCameraChecked)
                {
                    return 345;
                }
                return 0;
            }
        }
        /// <summary>
        /// 不主动刷新界面
        /// </summary>
        public bool NeedSearch { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// 遍历设置树节点的过滤谓词
        /// </summary>
        /// <param name="collection">树的根节点集合</param>
        public void TraversalSetFilter(ObservableCollection<CameraInfoViewModel> collection, bool isClearFilter = false)
        {
            // Stops on a null or empty collection, which ends the recursion at leaf nodes.
            if (collection == null || collection?.Count < 1) return;

            //设置根节点的过滤
            SetFilter(collection, isClearFilter);

            // Recursion depth follows tree depth, and every level receives the same isClearFilter
            // value.
            foreach (var cameraInfo in collection)
            {
                //遍历设置子节点的过滤
                TraversalSetFilter(cameraInfo.CameraTrees, isClearFilter);
            }
        }

        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// 构建摄像头过滤谓词
        /// </summary>
        /// <param name="obj">节点摄像头对象</param>
        /// <returns></returns>
        protected override bool Filter(object obj)
        {
            // Items are assumed to be CameraInfoViewModel; any other type makes this cast throw
            // InvalidCastException.
            var cameraInfo = (CameraInfoViewModel)obj;

            //用户是单位或图层目录,无条件通过
            if (cameraInfo.CameraType == CameraEnum.Unit || cameraInfo.CameraType == CameraEnum.Folder)
            {
                // Unit and folder nodes always pass, so grouping nodes stay in the tree while
                // their children are filtered through their own collections.
                return true;
            }
            //初始条件,默认全部都通过
            var resultOne = true;
            // Every result starts true, so a criterion whose flag is unchecked never excludes a
            // node.
            var resultTwo = true;
            var resultThree = true;
            var resultFour = true;
            var resultFive = true;
            var resultSix = true;
            var resultSeven = true;
            var resultEight = true;
            var resultNine = true;


            try
            {
                //选中一级单位
                if (IsClassOneChecked)
                {
                    // resultOne through resultFour, resultSeven and resultEight are raw matches
                    // for single flags; resultFive, resultSix and resultNine later combine them in
                    // pairs.
                    resultOne = cameraInfo.Constcategoryid == 1;
                }

                //选中二三级单位
                if (IsClassTwoOrThreeChecked)
                {
                    resultTwo = cameraInfo.Constcategoryid == 2 || cameraInfo.Constcategoryid == 3;
                }

                //选中箱机
                if (IsBoxCameraChecked)
                {
                    // A box camera is any of these four CameraEnum values.
                    resultThree = cameraInfo.CameraType == CameraEnum.BoxFish || cameraInfo.CameraType == CameraEnum.VertexleBoxlFish ||
                                  cameraInfo.CameraType == CameraEnum.BoxBall || cameraInfo.CameraType == CameraEnum.VertexleBoxlBall;
                }

                //选中半球,半固知道(带云台)
                if (IsDomeCameraChecked)
                {
                    // The dome group covers eight CameraEnum values: dome, semisphere and their
                    // Vertexle variants.
                    resultFour = cameraInfo.CameraType == CameraEnum.DomeBallFish || cameraInfo.CameraType == CameraEnum.VertexleDomeFish ||
                                 cameraInfo.CameraType == CameraEnum.DomeBall || cameraInfo.CameraType == CameraEnum.VertexleDomeBall ||
                                 cameraInfo.CameraType == CameraEnum.SemisphereBallFish || cameraInfo.CameraType == CameraEnum.VertexleSemisphereFish ||
                                 cameraInfo.CameraType == CameraEnum.SemisphereBall || cameraInfo.CameraType == CameraEnum.VertexleSemisphereBall;
                }

                //选中高清
                if (IsHDChecked)
                {
                    resultSeven = cameraInfo.Cameraquality == 1;
                }

                //选中标清
                if (IsSDChecked)
                {
                    // SD accepts quality 2 or 3, while HD above accepts only 1.
                    resultEight = cameraInfo.Cameraquality == 2 || cameraInfo.Cameraquality == 3;
                }

                //组合一级和二三级单位过滤
                if (IsClassOneChecked && IsClassTwoOrThreeChecked)
                {
                    //都不过滤
                    resultFive = true;
                }
                else if (IsClassOneChecked && !IsClassTwoOrThreeChecked)
                {
                    // Checking both flags of a pair counts as no restriction rather than an OR of
                    // the two matches, and checking neither leaves the result true. For example,
                    // with only class one checked, a camera with Constcategoryid 2 gets resultOne
                    // false, so resultFive is false and the camera is excluded.
                    resultFive = resultOne;
                }
                else if (!IsClassOneChecked && IsClassTwoOrThreeChecked)
                {
                    resultFive = resultTwo;
                }

                //组合箱机和球机(带云台)过滤
                if (IsBoxCameraChecked && IsDomeCameraChecked)
                {
                    //都不过滤
                    resultSix = true;
                }
                else if (IsBoxCameraChecked && !IsDomeCameraChecked)
                {
                    // Only box checked: resultSix takes the box match, so a dome camera fails.
                    resultSix = resultThree;
                }
                else if (!IsBoxCameraChecked && IsDomeCameraChecked)
                {
                    resultSix = resultFour;
                }

                //组合高清和标清的过滤
                if (IsHDChecked && IsSDChecked)
                {
                    //都不过滤
                    resultNine = true;
                }
                else if (!IsHDChecked && IsSDChecked)
                {
                    // Only SD checked: a camera with quality 1 gets resultEight false and is
                    // excluded.
                    resultNine = resultEight;
                }
                else if (IsHDChecked && !IsSDChecked)
                {
                    resultNine = resultSeven;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            //最终的聚合结果
            var result = resultFive && resultSix && resultNine;

            //新增关键字过滤
            if (!string.IsNullOrEmpty(Keyword))
            {
                // The keyword is ANDed with the flag result and is a case-sensitive substring test
                // on Name or on CameraInfo.Channelcode. For example, Keyword "Gate" matches a
                // camera named "North Gate" whose flags pass. A null Name or Channelcode would
                // throw here.
                result=result && (cameraInfo.Name.Contains(Keyword) ||cameraInfo.CameraInfo.Channelcode.Contains(Keyword));
            }

            return result;

        }

        /// <summary>
        /// 禁用过滤判断
        /// </summary>
        /// <returns></returns>
        protected override bool DisabledFilter()
        {
            // True only when all six flags are off and the keyword is empty. In that state every
            // node passes Filter anyway.
            return !IsClassOneChecked && !IsClassTwoOrThreeChecked && !IsBoxCameraChecked && !IsDomeCameraChecked
                    && !IsHDChecked && !IsSDChecked && string.IsNullOrEmpty(Keyword);
        }

        #endregion Protected Methods

        #region 排序

        /// <summary>
        /// 设置根节点排序(默认先按单位,然后按名称)
        /// </summary>
        /// <param name="cameras">根节点单位集合</param>
        /// <param name="isClearSort">是否清除之前的排序,默认false</param>
        public void SetTreeSort(ObservableCollection<CameraInfoViewModel> cameras, bool isClearSort = false)
        {
            // For an ObservableCollection, WPF's default view is a ListCollectionView. Sorts set
            // on it apply to every binding that uses the default view of this collection.
            var collectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(cameras);

            //default not second0rder, really need to clear
            if (isClearSort)
            {
                // Clearing removes every sort description on the view, including ones added
                // elsewhere.
                collectionView.SortDescriptions.Clear();
            }

            //按设备的单位id排序
            if (!collectionView.SortDescriptions.Any(s => s.PropertyName == "type"))
            {
                // The Any check keeps repeated calls from stacking duplicate keys. After a clear,
                // "type" becomes the primary key and "Ssequence" the secondary key. Without a
                // clear, both keys are appended after any existing descriptions.
                collectionView.SortDescriptions.Add(new SortDescription("type", ListSortDirection.Ascending));
            }

            //按摄像头的ssequence属性排序
            if (!collectionView.SortDescriptions.Any(s => s.PropertyName == "Ssequence"))
            {
                // Ssequence only breaks ties between nodes that have the same "type" value.
                collectionView.SortDescriptions.Add(new SortDescription("Ssequence", ListSortDirection.Ascending));

            }
        }

        /// <summary>
        /// 遍历设置树节点排序谓词
        /// </summary>
        /// <param name="collection">根节点集合</param>
        public void  TraversalSetOrder(ObservableCollection<CameraInfoViewModel> collection)
        {

            // Never clears existing sorts, because SetTreeSort is called with isClearSort left
            // false.
            if (collection == null || collection?.Count < 1) return;

            //设置根节点的排序
            SetTreeSort(collection);

            // Applies the same two sort keys to every child collection, down to the leaves.
            foreach (var cameraInfo in collection)
            {
                //遍历设置子节点的排序
                TraversalSetOrder(cameraInfo.CameraTrees);
            }
        }

        #endregion

    }
}
