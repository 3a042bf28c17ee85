/*
 * Lets the user step through a collection of face recognition records one at a time. InitData
 * stores the collection and records the index of the starting item. The next and previous commands
 * move CurrentPos by one and set CurrentItem, whose change callback rebuilds ImageUri as a proxy
 * address. Each command's can-execute check keeps the index inside the collection.
 */
using DevExpress.Mvvm;
using LansaLin.Models.Entities;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class FaceRecognitionItemDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// 布控详情列表
        /// </summary>
        public Collection<FaceRecognitionInfo> FaceRecognitionItems
        {
            get { return GetProperty(() => FaceRecognitionItems); }
            set { SetProperty(() => FaceRecognitionItems, value); }
        }

        /// <summary>
        /// 当前布控详情项
        /// </summary>
        public FaceRecognitionInfo CurrentItem
        {
            get { return GetProperty(() => CurrentItem); }
            // Setting a new record recomputes ImageUri through OnCurrentItemChanged.
            set { SetProperty(() => CurrentItem, value, OnCurrentItemChanged); }
        }

        /// <summary>
        /// 当前选择
        /// </summary>
        private void OnCurrentItemChanged()
        {
            // 报警图片大小
            // The appSettings key ImageProxyServer overrides the written image proxy address.
            ImageUri = (System.Configuration.ConfigurationManager.AppSettings["ImageProxyServer"] ?? "http://203.0.113.2:8091/") + "?url=" + CurrentItem.ImageUri + "";
        }

        /// <summary>
        /// 当前显示的图片路径
        /// </summary>
        public string ImageUri
        {
            get { return GetProperty(() => ImageUri); }
            set { SetProperty(() => ImageUri, value); }
        }

        /// <summary>
        /// 当前显示的图片序列
        /// </summary>
        public int CurrentPos { get; set; }

        /// <summary>
        /// Next is enabled only while CurrentPos is between 0 and Count - 2; with three items at
        /// position 2 it is disabled.
        /// </summary>
        private DelegateCommand _nextItemCmd;
        /// <summary>
        /// 下一张图片命令
        /// </summary>
        public DelegateCommand NextItemCmd => _nextItemCmd ?? (_nextItemCmd = new DelegateCommand(() =>
                                          {
                                              // The index is incremented before it is used, so the
                                              // record after the current one is shown.
                                              CurrentItem = FaceRecognitionItems[++CurrentPos];
                                          },
                  () => FaceRecognitionItems != null && FaceRecognitionItems.Count != 0 &&
                  (CurrentPos < FaceRecognitionItems.Count - 1 && CurrentPos >= 0)));

        /// <summary>
        /// Previous is enabled only while CurrentPos is between 1 and Count - 1; with three items
        /// at position 2 it moves to position 1.
        /// </summary>
        private DelegateCommand _preItemCmd;
        /// <summary>
        /// 上一张图片命令
        /// </summary>
        public DelegateCommand PreItemCmd => _preItemCmd ?? (_preItemCmd = new DelegateCommand(() =>
                                        {
                                            // The index is decremented first, so the earlier
                                            // record is shown.
                                            CurrentItem = FaceRecognitionItems[--CurrentPos];
                                        },
                () => FaceRecognitionItems != null && FaceRecognitionItems.Count != 0 && (CurrentPos > 0 && CurrentPos < FaceRecognitionItems.Count)));

        /// <summary>
        /// Call this before using the commands, since both read FaceRecognitionItems and
        /// CurrentPos.
        /// </summary>
        public void InitData(Collection<FaceRecognitionInfo> items, FaceRecognitionInfo currentItem)
        {
            FaceRecognitionItems = items;
            // If the item is not in the collection, IndexOf returns -1 and both commands stay
            // disabled.
            CurrentPos = FaceRecognitionItems.IndexOf(currentItem);
            // Set after CurrentPos so that the position matches the record shown, and the change
            // callback builds ImageUri.
            CurrentItem = currentItem;
        }
    }
}
