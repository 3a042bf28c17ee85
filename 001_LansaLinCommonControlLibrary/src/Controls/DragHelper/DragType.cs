namespace LansaLin.CommonControlLibrary.Controls.DragHelper
{
    /// <summary>
    /// 拖拽方式
    /// </summary>
    public enum DragType
    {
        /// <summary>
        /// 移动
        /// </summary>
        DragMove = 0,

        /// <summary>
        /// 改变大小
        /// </summary>
        Resize = 1,
    }
}
