namespace LansaLin.Dal.XHDalInterface
{
    /// <summary>
    /// The namespace of the Dal interfaces. A first-commit file imports it, though none of its types are
    /// among what it uses; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
