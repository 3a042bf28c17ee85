namespace LansaLin.CommonControlLibrary.Services
{
    /// <summary>
    /// 摄像机加载状态
    /// </summary>
    public enum CameraLoadStatus
    {
        /// <summary>
        /// 还没有数据
        /// </summary>
        None,

        /// <summary>
        /// 加载中
        /// </summary>
        Loading,

        /// <summary>
        /// 加载完成
        /// </summary>
        Complete,
    }
}
