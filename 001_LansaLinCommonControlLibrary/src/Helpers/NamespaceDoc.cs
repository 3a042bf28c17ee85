namespace LansaLin.CommonControlLibrary.Helpers
{
    /// <summary>
    /// The namespace of the library's helpers. The first commit's files import it, though none of its
    /// types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
