/*
 * A bindable cruise point that pairs a chosen Preset and a list of presets with an index, wait
 * time and speed. Every value lives in ViewModelBase property storage and raises change
 * notification.
 */
using System;
using System.Collections.ObjectModel;
using DevExpress.Mvvm;

namespace LansaLin.CommonControlLibrary.Model
{
    /// <summary>
    /// 巡航点
    /// </summary>
    public class PtzCruisePoint : ViewModelBase
    {
        /// <summary>
        /// Each instance gets a new GUID with its dashes removed, 32 hex characters, so two points
        /// with equal values still differ by Id. The private setter fixes Id after construction.
        /// </summary>
        public PtzCruisePoint() : base()
        {
            Id = Guid.NewGuid().ToString().Replace("-", "");
        }

        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; private set; }
        /// <summary>
        /// 预置位的值
        /// </summary>
        public int Index { get { return GetProperty(() => Index); } set { SetProperty(() => Index, value); } }
        /// <summary>
        /// 预置位
        /// </summary>
        public Preset Preset { get { return GetProperty(() => Preset); } set { SetProperty(() => Preset, value); } }
        /// <summary>
        /// 等待时间
        /// </summary>
        public int Time { get { return GetProperty(() => Time); } set { SetProperty(() => Time, value); } }
        /// <summary>
        /// 速度
        /// </summary>
        public int Speed { get { return GetProperty(() => Speed); } set { SetProperty(() => Speed, value); } }
        /// <summary>
        /// 预置位列表
        /// </summary>
        public ObservableCollection<Preset> Presets { get { return GetProperty(() => Presets); } set { SetProperty(() => Presets, value); } }
    }
}
