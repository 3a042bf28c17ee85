namespace LansaLin.BaseControlLibrary.CameraTree.WorkThread
{
    /// <summary>
    /// Background work of the camera trees.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
