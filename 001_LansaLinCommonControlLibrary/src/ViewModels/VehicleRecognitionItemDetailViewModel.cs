/*
 * Steps back and forth through a list of vehicle recognition results. InitData must run first to
 * supply the list and the starting item. After that, the next and previous commands move
 * CurrentPos by one and show the item at that index.
 */
using System;

using DevExpress.Mvvm;
using System.Collections.ObjectModel;
using LansaLin.Models.Entities;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class VehicleRecognitionItemDetailViewModel : ViewModelBase
    {
        public Collection<VehicleRecognitionInfo> VehicleRecognitionItems
        {
            get { return GetProperty(() => VehicleRecognitionItems); }
            set { SetProperty(() => VehicleRecognitionItems, value); }
        }

        public VehicleRecognitionInfo CurrentItem
        {
            get { return GetProperty(() => CurrentItem); }
            set { SetProperty(() => CurrentItem, value); }
        }

        /// <summary>
        /// A plain auto-property without change notification; only CurrentItem tells the view that
        /// the position moved.
        /// </summary>
        public int CurrentPos { get; set; }

        #region 命令
        /// <summary>
        /// 下一条
        /// </summary>
        public DelegateCommand NextItemCmd
        {
            get
            {
                return _nextItemCmd ?? (_nextItemCmd = new DelegateCommand(() =>
                {
                    // Increments before indexing. CanExecute allows this only while CurrentPos <
                    // Count - 1, so with 3 items a step from 1 lands on 2 and the command then
                    // disables.
                    CurrentItem = VehicleRecognitionItems[++CurrentPos];
                }
                           , () => VehicleRecognitionItems == null ? false : VehicleRecognitionItems.Count == 0 ? false
                                    : CurrentPos < VehicleRecognitionItems.Count - 1 && CurrentPos >= 0));
            }
        }

        private DelegateCommand _nextItemCmd;

        /// <summary>
        /// 上一条
        /// </summary>
        public DelegateCommand PreItemCmd
        {
            get
            {
                return _preItemCmd ?? (_preItemCmd = new DelegateCommand(() =>
                {
                    // Decrements before indexing. CanExecute requires CurrentPos > 0, so the index
                    // never goes below 0.
                    CurrentItem = VehicleRecognitionItems[--CurrentPos];
                }
                           , () => VehicleRecognitionItems == null ? false : VehicleRecognitionItems.Count == 0 ? false
                                    : CurrentPos > 0 && CurrentPos < VehicleRecognitionItems.Count));
            }
        }

        private DelegateCommand _preItemCmd;

        #endregion

        public void InitData(Collection<VehicleRecognitionInfo> items, VehicleRecognitionInfo currentItem)
        {
            VehicleRecognitionItems = items;
            // items must be non-null. A currentItem that is not in the list gives -1, which
            // disables both commands while that item is still shown.
            CurrentPos = VehicleRecognitionItems.IndexOf(currentItem);
            CurrentItem = currentItem;
        }
    }
}
