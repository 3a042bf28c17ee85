namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// 操作模式
    /// </summary>
    public enum ItemEditorMode
    {
        /// <summary>
        /// 只读
        /// </summary>
        ReadOnly = 1,

        /// <summary>
        /// 可编辑
        /// </summary>
        Editor = 2,
    }
}
