using DevExpress.Mvvm;

namespace LansaLin.CommonControlLibrary.Model
{
    /// <summary>
    /// t_tyzx_preset 表对应的二级目录类;
    /// </summary>
    public class Preset : ViewModelBase
    {
        /// <summary>
        /// 预置位编码
        /// </summary>
        public string PresetID { get; set; }
        /// <summary>
        /// 预置位编号
        /// </summary>
        public int PresetNo { get; set; }
        /// <summary>
        /// 预置位名称
        /// </summary>
        public string PresetName { get; set; }
        /// <summary>
        /// 警卫编号
        /// 0-否
        /// 1-预置位请转警卫中
        /// 2-预置位已启动警卫模式
        /// </summary>
        public int IsGuard
        {
            get
            {
                return _IsGuard;
            }
            set
            {
                _IsGuard = value;
                // Only IsGuard raises change notification. The other Preset properties are plain
                // auto-properties, so bindings do not update when they are set later.
                RaisePropertyChanged(() => IsGuard);
            }
        }
        private int _IsGuard;
        /// <summary>
        /// 预置位等待时间
        /// </summary>
        public uint WaitTime { get; set; }
    }
}
