namespace LansaLin.CommonControlLibrary.Converts
{
    /// <summary>
    /// The namespace of the library's value converters (the older name). The first commit's files import it, though none of its
    /// types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
