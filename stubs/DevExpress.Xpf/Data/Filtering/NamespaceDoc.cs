// Stand-in for the namespace DevExpress.Data.Filtering (DevExpress is not served here): the project imports it but uses
// none of its types, so it holds only this namespace description.
namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Filter criteria of data controls.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
