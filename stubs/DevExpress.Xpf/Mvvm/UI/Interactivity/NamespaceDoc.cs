// Stand-in for the namespace DevExpress.Mvvm.UI.Interactivity (DevExpress is not served here): the project imports it but uses
// none of its types, so it holds only this namespace description.
namespace DevExpress.Mvvm.UI.Interactivity
{
    /// <summary>
    /// Behaviours and triggers.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
