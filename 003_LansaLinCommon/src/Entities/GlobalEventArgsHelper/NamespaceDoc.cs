namespace LansaLin.Entities.GlobalEventArgsHelper
{
    /// <summary>
    /// The namespace of the global event-argument helpers. The first commit's files import it, though none of its
    /// types are among what they use; this type makes the namespace exist.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
