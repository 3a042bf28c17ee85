using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using System.Collections.Generic;
using System.Windows;

namespace LansaLin.CommonControlLibrary.Model
{
    /// <summary>
    /// pTZ巡航信息
    /// </summary>
    public class PtzCruise : ViewModelBase
    {
        /// <summary>
        /// 巡航线路编号
        /// </summary>
        public int CruiseIndex { get { return GetProperty(() => CruiseIndex); } set { SetProperty(() => CruiseIndex, value); } }

        /// <summary>
        /// 巡航线路名称
        /// </summary>
        public string CruiseName { get { return GetProperty(() => CruiseName); } set { SetProperty(() => CruiseName, value); } }

        /// <summary>
        /// 预置位点的个数
        /// </summary>
        public int PointNum { get { return GetProperty(() => PointNum); } set { SetProperty(() => PointNum, value); } }

        /// <summary>
        /// 是否可用 yes no 
        /// </summary>
        public bool IsEnable { get { return GetProperty(() => IsEnable); } set { SetProperty(() => IsEnable, value); } }
        /// <summary>
        /// 巡航的点 保留
        /// </summary>
        public List<PtzCruisePoint> CruisePoints { get { return GetProperty(() => CruisePoints); } set { SetProperty(() => CruisePoints, value); } }

        /// <summary>
        /// 邻航线路存储加密顺序码
        /// </summary>
        public string Reserve { get { return GetProperty(() => Reserve); } set { SetProperty(() => Reserve, value); } }
    }
}
