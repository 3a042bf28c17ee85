/*
 * Manages a list of vehicle records with a separate edit buffer. The form edits CurrentCarInfo,
 * and commands add a clone of it, write it back into the selected row, delete flagged rows or
 * reset. Selecting a row copies that row into the buffer, and every collection change rebuilds
 * CarInfosStr, one summary joined from each record's ToString. Copy and paste move independent
 * copies of flagged rows through the shared InfosCache, and DataChanged notifies listeners after
 * add, modify, delete and paste.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using DevExpress.Mvvm;
using LansaLin.BaseControlLibrary;

namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.ViewModels
{
    /// <summary>
    /// 车辆信息视图模型
    /// </summary>
    public class CarInfosViewModel : ViewModelBase
    {
        /// <summary>
        /// CarInfos属性名称
        /// </summary>
        public const string CarInfosPropertyName = "CarInfos";
        /// <summary>
        /// CarInfosStr属性名称
        /// </summary>
        public const string CarInfosStrPropertyName = "CarInfosStr";
        /// <summary>
        /// 车辆信息数据变更时触发
        /// </summary>
        public event Action DataChanged;

        /// <summary>
        /// Starts non-null so the constructor can subscribe to it; a collection assigned later
        /// through the setter is subscribed there instead.
        /// </summary>
        private ObservableCollection<CarInfoViewModel> carInfos = new ObservableCollection<CarInfoViewModel>();
        /// <summary>
        /// 车辆信息列表
        /// </summary>
        public ObservableCollection<CarInfoViewModel> CarInfos
        {
            get
            {
                return carInfos;
            }
            set
            {
                if (carInfos == value)
                    return;

                carInfos = value;
                if (value != null)
                {
                    // Edits to an item's properties do not raise CollectionChanged, so only adds,
                    // removes and replacements refresh CarInfosStr through this handler.
                    value.CollectionChanged += (s, e) => updateDetails();   //监听，修改后更新车辆信息字符串
                }
                // Refreshes at once so CarInfosStr matches the new collection before it changes; a
                // null collection makes updateDetails throw when it enumerates.
                updateDetails();
                RaisePropertyChanged(CarInfosPropertyName);
            }
        }

        private string carInfosStr = string.Empty;
        /// <summary>
        /// 车辆信息字符串
        /// </summary>
        public string CarInfosStr
        {
            get
            {
                return carInfosStr;
            }
            set
            {
                if (carInfosStr == value)
                    return;

                carInfosStr = value;
                RaisePropertyChanged(CarInfosStrPropertyName);
            }
        }

        /// <summary>
        /// SelectPresonInfo属性名称
        /// </summary>
        public const string SelectPresonInfoPropertyName = "SelectCarInfo";
        private CarInfoViewModel selectCarInfo;
        /// <summary>
        /// 被选 中的车辆信息
        /// </summary>
        public CarInfoViewModel SelectCarInfo
        {
            get { return selectCarInfo; }
            set
            {
                // There is no equality check: assigning the same row again still recopies it into
                // the buffer, which PreviewMouseLeftButtonUpCmd relies on.
                selectCarInfo = value;
                if (selectCarInfo == null)
                {
                    // Clearing the selection gives the form a fresh empty buffer instead of
                    // leaving the last row's values.
                    CurrentCarInfo = new CarInfoViewModel();
                }
                else
                {
                    // CopyTo below also copies IsSelected, so the buffer is marked selected too;
                    // NewCmd clears that flag before cloning.
                    selectCarInfo.IsSelected = true;
                    // CopyTo fills the existing buffer and returns it, so the CurrentCarInfo
                    // setter sees the same instance and raises nothing. Bindings update through
                    // the buffer's own property notifications.
                    CurrentCarInfo = selectCarInfo.CopyTo(CurrentCarInfo);
                }
                RaisePropertyChanged(SelectPresonInfoPropertyName);
            }
        }

        /**********************************************************/

        /// <summary>
        /// CurrentCarInfo属性名称
        /// </summary>
        public const string CurrentCarInfoPropertyName = "CurrentCarInfo";
        private CarInfoViewModel currentCarInfo = new CarInfoViewModel();
        /// <summary>
        /// 当前车辆信息
        /// </summary>
        public CarInfoViewModel CurrentCarInfo
        {
            get
            {
                return currentCarInfo;
            }
            set
            {
                if (currentCarInfo == value)
                    return;

                currentCarInfo = value;
                RaisePropertyChanged(CurrentCarInfoPropertyName);
            }
        }

        /**********************************************************/

        /// <summary>
        /// 构造
        /// </summary>
        public CarInfosViewModel()
        {
            // In the designer no handler is attached, so CarInfosStr is not rebuilt on collection
            // changes.
            if (!IsInDesignMode)
            {
                CarInfos.CollectionChanged += (s, e) => updateDetails();   //监听，修改后更新车辆信息字符串
            }
        }

        /**********************************************************/
        /// <summary>
        /// 更新依赖车辆信息集的属性
        /// </summary>
        private void updateDetails()
        {
            StringBuilder carInfoStr = new StringBuilder();

            foreach (var carInfo in CarInfos)
            {
                carInfoStr.Append(carInfo.ToString());
                // Each record is followed by "、". For example, records giving "A1  " and "B2  "
                // produce "A1  、B2  、".
                carInfoStr.Append("、");
            }

            CarInfosStr = carInfoStr.ToString();
        }

        #region 命令

        private DelegateCommand newCmd;
        /// <summary>
        /// 新建
        /// </summary>
        public DelegateCommand NewCmd
        {
            get
            {
                return newCmd ??
                    (newCmd =
                        new DelegateCommand(
                            () =>
                            {
                                // The buffer may carry IsSelected true from a row copy. It is
                                // cleared so the new row does not join the rows that Delete and
                                // Copy act on.
                                CurrentCarInfo.IsSelected = false;
                                // A clone is added so the list row and the buffer are separate
                                // objects; adding raises CollectionChanged and refreshes
                                // CarInfosStr.
                                CarInfos.Add(CurrentCarInfo.Clone() as CarInfoViewModel);
                                CurrentCarInfo = new CarInfoViewModel();
                                DataChanged?.Invoke();
                                // Clearing the selection replaces the buffer once more with an
                                // empty record. The command is enabled only while the buffer's
                                // ToString is non-empty.
                                SelectCarInfo = null;
                        },
                            () => CurrentCarInfo.ToString() != ""
                        ));
            }
        }

        private DelegateCommand modifyCmd;
        /// <summary>
        /// 修改
        /// </summary>
        public DelegateCommand ModifyCmd
        {
            get
            {
                return modifyCmd ??
                    (modifyCmd =
                        new DelegateCommand(
                            () =>
                            {
                                // The buffer is copied into the selected row, then reassigning
                                // SelectCarInfo copies the row back into the buffer and marks it
                                // selected. The command needs a selection and a non-empty buffer.
                                SelectCarInfo = CurrentCarInfo.CopyTo(SelectCarInfo); //更新被选中了的车辆信息
                                // Property edits on a row do not raise CollectionChanged, so the
                                // summary is rebuilt here by hand.
                                updateDetails();
                                DataChanged?.Invoke();
                            },
                            () => SelectCarInfo != null && CurrentCarInfo.ToString() != ""
                        ));
            }
        }

        private DelegateCommand deleteCmd;
        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand DeleteCmd
        {
            get
            {
                return deleteCmd ??
                    (deleteCmd =
                        new DelegateCommand(
                            () =>
                            {
                                // Removes every row flagged IsSelected, not only SelectCarInfo.
                                // The command is enabled only while at least one row is flagged.
                                CarInfos.RemoveAll(info => info.IsSelected);  //删除被选中的对象
                                DataChanged?.Invoke();
                            },
                            () => CarInfos != null && CarInfos.Any(c => c.IsSelected)
                        ));
            }
        }

        private DelegateCommand resetCmd;
        /// <summary>
        /// 重置
        /// </summary>
        public DelegateCommand ResetCmd
        {
            get
            {
                return resetCmd ??
                       (resetCmd = new DelegateCommand(
                           () =>
                           {
                               // A new buffer comes first, then clearing the selection, which
                               // itself installs another empty buffer.
                               CurrentCarInfo = new CarInfoViewModel();
                               SelectCarInfo = null;
                           }
                           ));
            }
        }

        private DelegateCommand<System.Windows.Input.MouseButtonEventArgs> _previewMouseLeftButtonUpCmd;
        /// <summary>
        /// 处理响应添加/修改后再次选定车辆无反应问题
        /// </summary>
        public DelegateCommand<System.Windows.Input.MouseButtonEventArgs> PreviewMouseLeftButtonUpCmd
        {
            get
            {
                return _previewMouseLeftButtonUpCmd ??
                       (_previewMouseLeftButtonUpCmd = new DelegateCommand<System.Windows.Input.MouseButtonEventArgs>(e =>
                       {
                           // Re-running the setter with the row already held reloads the buffer
                           // from it after an add or modify has changed the buffer, even though
                           // the grid's selection did not change.
                           if (selectCarInfo != null)
                           {
                               SelectCarInfo = selectCarInfo;
                           }
                       }));
            }
        }

        private DelegateCommand _copyCmd;
        /// <summary>
        /// 复制所选数据到缓存中
        /// </summary>
        public DelegateCommand CopyCmd
        {
            get
            {
                return _copyCmd ??
                       (_copyCmd = new DelegateCommand(() =>
                       {
                           // The shared cache is emptied first, so it holds only the latest copy.
                           InfosCache.CarInfos.Clear();
                           //筛选被选中的数据
                           CarInfos.Where(c => c.IsSelected).ToList().
                               //复制到缓存中
                               ForEach(info =>
                               {
                                   // Fresh instances keep later edits of the list rows from
                                   // reaching the cache. They keep IsSelected true from their
                                   // source rows.
                                   var newinfo = new CarInfoViewModel();
                                   info.CopyTo(newinfo);
                                   InfosCache.CarInfos.Add(newinfo);
                               });
                       }, () => CarInfos != null && CarInfos.Any(c => c.IsSelected)));
            }
        }

        private DelegateCommand _pasteCmd;
        /// <summary>
        /// 粘贴缓存中的数据到所选列表中
        /// </summary>
        public DelegateCommand PasteCmd
        {
            get
            {
                return _pasteCmd ??
                       (_pasteCmd = new DelegateCommand(
                           () =>
                           {
                               // An empty or null cache adds nothing and raises no DataChanged.
                               if (InfosCache.CarInfos != null && InfosCache.CarInfos.Count > 0)
                               {
                                   //缓存中的数据添加到列表中
                                   InfosCache.CarInfos.ForEach(info =>
                                   {
                                       // A new instance for each paste, so pasting the same cache
                                       // twice adds distinct rows rather than the same object
                                       // twice.
                                       var newinfo = new CarInfoViewModel();
                                       info.CopyTo(newinfo);
                                       // This clears the flag on the new entry after it has been
                                       // copied, so every paste comes in unselected.
                                       newinfo.IsSelected = false;
                                       CarInfos.Add(newinfo);
                                   });
                                   // DataChanged fires once, after all cached rows are added.
                                   DataChanged?.Invoke();
                               }
                           }));
            }
        }
        #endregion
    }
}
