namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// 大屏播控状态
    /// </summary>
    public enum PlanExecuteStatus
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Free = 0,

        /// <summary>
        /// 正在执行
        /// </summary>
        Execute = 1,

        /// <summary>
        /// 未知
        /// </summary>
        UnKnow = 99,
    }
}
