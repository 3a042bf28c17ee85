namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// Settings shared by the camera trees.
    /// </summary>
    public static class TreeViewHelper
    {
        /// <summary>
        /// How many rows one load of a tree level asks for.
        /// </summary>
        public static int ShowRowNum { get; set; } = 500;
    }
}
