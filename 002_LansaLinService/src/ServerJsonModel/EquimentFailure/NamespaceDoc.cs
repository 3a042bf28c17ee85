namespace LansaLin.Service.ServerJsonModel.EquimentFailure
{
    /// <summary>
    /// The namespace of the equipment-failure JSON models. The first commit's files import it, though none of its
    /// types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
