namespace LansaLin.Canvases.CanvasMarking
{
    /// <summary>
    /// The namespace of the canvas markings. The first commit's files import it, though none of its
    /// types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
