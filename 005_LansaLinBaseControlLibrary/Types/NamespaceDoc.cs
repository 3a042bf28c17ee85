namespace LansaLin.BaseControlLibrary.Types
{
    /// <summary>
    /// Shared value types of the controls.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
