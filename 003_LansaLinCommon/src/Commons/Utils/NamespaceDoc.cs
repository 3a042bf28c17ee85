namespace LansaLin.Commons.Utils
{
    /// <summary>
    /// The namespace of the common utilities. The first commit's files import it, though none of its
    /// types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
