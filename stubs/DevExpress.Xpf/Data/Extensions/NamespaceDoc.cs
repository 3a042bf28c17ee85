// Stand-in for the namespace DevExpress.Data.Extensions (DevExpress is not served here): the project imports it but uses
// none of its types, so it holds only this namespace description.
namespace DevExpress.Data.Extensions
{
    /// <summary>
    /// Extension methods of the data layer.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
