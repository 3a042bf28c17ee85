namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// 关闭类型
    /// </summary>
    public enum CloseOwner
    {
        /// <summary>
        /// As the first member with value 0, Self is the default of the enum.
        /// </summary>
        Self,

        /// <summary>
        /// 点击取消关闭
        /// </summary>
        Cancel,
        
        /// <summary>
        /// 保存后关闭
        /// </summary>
        Save,

        /// <summary>
        /// 将数据传到另一个界面后关闭
        /// </summary>
        Other
    }
}
