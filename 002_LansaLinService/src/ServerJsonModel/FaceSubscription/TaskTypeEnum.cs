namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 任务列表类型枚举
    /// </summary>
    public enum TaskTypeEnum
    {
        /// <summary>
        /// 当前任务
        /// </summary>
        Current = 1,

        /// <summary>
        /// 历史任务
        /// </summary>
        History = 2,
    }
}
