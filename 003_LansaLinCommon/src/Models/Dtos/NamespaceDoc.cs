namespace LansaLin.Models.Dtos
{
    /// <summary>
    /// The namespace of the data-transfer objects. The first commit's files import it, though none of its
    /// types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
