namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// 轮巡树节点类型
    /// </summary>
    public enum MatrixPlanTreeType
    {
        /// <summary>
        /// 大屏
        /// </summary>
        Screen = 1,

        /// <summary>
        /// 预案组
        /// </summary>
        PlanGroup = 2,

        /// <summary>
        /// 预案
        /// </summary>
        Plan = 3,

        /// <summary>
        /// 摄像机
        /// </summary>
        Camera = 4,

        /// <summary>
        /// There is no zero member, so a default value of this enum matches none of the named
        /// types.
        /// </summary>
        AddCameraText = 5,
    }
}
