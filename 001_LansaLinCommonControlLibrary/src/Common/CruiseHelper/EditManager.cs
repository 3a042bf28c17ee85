/*
 * Records how a list of cruise points changes after it is handed in, so the changes can be
 * compared. The constructor copies the list, takes a value snapshot of each point, then listens to
 * the caller's live list and to each point's PropertyChanged. Collection events and property
 * events feed the store methods, which fill EditDictionary under add, remove and edit; entries
 * under edit are kept only while a point's values differ from its snapshot.
 */
namespace LansaLin.CommonControlLibrary.Common.CruiseHelper
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;    
    using LansaLin.CommonControlLibrary.Model;
    /// <summary>
    /// 监听巡航点位变化，记录变化以便比较
    /// </summary>
    public class EditManager 
    {
        /// <summary>
        /// 初始列表记录
        /// </summary>
        public ObservableCollection<PtzCruisePoint> OriginalCollection { get; set; }
        
        /// <summary>
        /// 现在列表记录
        /// </summary>
        public ObservableCollection<PtzCruisePoint> NowCollection { get; set; }

        /// <summary>
        /// 记录巡航点位变动 
        /// 键为 edit、add、remove，在首次出现对应变动时创建
        /// </summary>
        public Dictionary<string, List<PtzCruisePoint>> EditDictionary { get; set; }

        /// <summary>
        /// 初始点位的比较值，按构造时的对象记录
        /// </summary>
        private readonly Dictionary<PtzCruisePoint, object[]> originalValues = new Dictionary<PtzCruisePoint, object[]>();

        /// <summary>
        /// With a null collection nothing is set up and EditDictionary stays null.
        /// </summary>
        public EditManager(ObservableCollection<PtzCruisePoint> collection)
        {
            if (collection != null)
            {
                EditDictionary = new Dictionary<string, List<PtzCruisePoint>>();                

                // The copy holds the same point objects as the caller's list, so later property
                // changes show here too; the snapshots taken next keep the starting values.
                OriginalCollection = new ObservableCollection<PtzCruisePoint>(collection);                
                foreach (var p in OriginalCollection)
                {
                    originalValues[p] = Snapshot(p);
                }
               
                // The caller's own list is kept, so its Add, Remove and Move calls reach the
                // handler.
                NowCollection = collection;
                NowCollection.CollectionChanged += NowCollection_CollectionChanged;

                // Only points present now are subscribed; points added later are recorded under
                // add but their property changes are not followed.
                ListenProperty();
            }
        }

        /// <summary>
        /// Only the first item of each event is read; Replace and Reset actions leave no record.
        /// </summary>
        private void NowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                StoreAddedPoint(e.NewItems[0] as PtzCruisePoint);
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                StoreRemovedPoint(e.OldItems[0] as PtzCruisePoint);
                return;
            }

            // A move reports the same point in OldItems and NewItems, so it is checked twice and
            // kept at most once under edit.
            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                StoreEditPoint(e.OldItems[0] as PtzCruisePoint);
                StoreEditPoint(e.NewItems[0] as PtzCruisePoint);
            }
        }

        /// <summary>
        /// 监听各个实体属性改变
        /// </summary>
        private void ListenProperty()
        {
            foreach (var p in NowCollection)
            {                
                p.PropertyChanged += One_PropertyChanged;
            }
        }

        private void One_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var changed = sender as PtzCruisePoint;            
            StoreEditPoint(changed);
        }               

        /// <summary>
        /// 存储修改过的巡航点位
        /// </summary>
        /// <param name="point"></param>
        private void StoreEditPoint(PtzCruisePoint point)
        {
            if (point == null)
            {
                return;
            }

            // Once the key exists, each Id appears at most once: the older entry is dropped and
            // the point is re-added only if it differs from its snapshot. Example: Speed 3 set to
            // 4 adds the point; set back to 3 removes it.
            if (EditDictionary.Keys.Contains("edit"))
            {
                var editLst = EditDictionary["edit"];
                var same = editLst.Find(p => p.Id == point.Id);
                if (same != null)//此巡航点已存在
                {
                    editLst.Remove(same);                    
                }
                if (CheckEdited(point))//比较检查点位是否真的改变了
                {
                    editLst.Add(point);                    
                }
            }
            else
            {
                // The first edit is stored without CheckEdited, so it stays even if the values
                // match the snapshot.
                EditDictionary["edit"] = new List<PtzCruisePoint>() { point };
            }
        }

        private void StoreRemovedPoint(PtzCruisePoint point)
        {
            if (point == null)
            {
                return;
            }
            // Points are appended without an Id check, so a point added and then removed appears
            // under both add and remove.
            if (EditDictionary.Keys.Contains("remove"))
            {                
                EditDictionary["remove"].Add(point);
            }
            else
            {
                EditDictionary["remove"] = new List<PtzCruisePoint>() { point };
            }
        }

        private void StoreAddedPoint(PtzCruisePoint point)
        {
            if (point == null)
            {
                return;
            }
            if (EditDictionary.Keys.Contains("add"))
            {
                EditDictionary["add"].Add(point);
            }
            else
            {
                EditDictionary["add"] = new List<PtzCruisePoint>() { point };
            }
        }

        private bool CheckEdited(PtzCruisePoint point)
        {
            if (point == null)
            {
                return false;
            }
            // Originals are matched by Id; a point whose Id was not in the starting list counts as
            // edited.
            var original = OriginalCollection.FirstOrDefault(p => p.Id == point.Id);
            if (original == null)
            {
                return true;
            }
            object[] values;
            if (!originalValues.TryGetValue(original, out values))
            {
                values = Snapshot(original);
            }
            // Index, preset number, Speed and Time are compared in order with Equals, so {1, 2, 5,
            // 10} against {1, 2, 6, 10} counts as edited.
            return !values.SequenceEqual(Snapshot(point));
        }

        private static object[] Snapshot(PtzCruisePoint p)
        {
            return new object[] { p.Index, p.Preset == null ? null : (object)p.Preset.PresetNo, p.Speed, p.Time };
        }
    }
}
