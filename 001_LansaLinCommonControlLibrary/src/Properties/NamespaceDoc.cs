namespace LansaLin.CommonControlLibrary.Properties
{
    /// <summary>
    /// The namespace of the library's settings and resources. The first commit's files import it, though none of its
    /// types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
