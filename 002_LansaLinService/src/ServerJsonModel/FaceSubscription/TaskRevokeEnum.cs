namespace LansaLin.Service.ServerJsonModel.FaceSubscription
{
    /// <summary>
    /// 任务撤销类型
    /// </summary>
    public enum TaskRevokeEnum
    {
        /// <summary>
        /// 撤销
        /// </summary>
        Cancel = 1,

        /// <summary>
        /// 删除
        /// </summary>
        Delete,
    }
}
