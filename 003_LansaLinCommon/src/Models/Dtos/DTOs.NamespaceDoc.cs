namespace LansaLin.Models.DTOs
{
    /// <summary>
    /// The namespace of the data-transfer objects (the other spelling; its file sits in the Dtos folder,
    /// as the two folder names are one on a case-insensitive file system). The first commit's files import it,
    /// though none of its types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
