// Stand-in for the namespace DevExpress.Xpf.CodeView (DevExpress is not served here): the project imports it but uses
// none of its types, so it holds only this namespace description.
namespace DevExpress.Xpf.CodeView
{
    /// <summary>
    /// Code view controls.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
