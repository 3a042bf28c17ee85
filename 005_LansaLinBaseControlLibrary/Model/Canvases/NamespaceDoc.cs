namespace LansaLin.BaseControlLibrary.Model.Canvases
{
    /// <summary>
    /// Models of drawing canvases.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
