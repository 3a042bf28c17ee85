// Stand-in for the namespace HtmlRenderer.Demo.Common of the HtmlRenderer demo code (not served here): the project
// imports it but uses none of its types, so it holds only this namespace description.
namespace HtmlRenderer.Demo.Common
{
    /// <summary>
    /// Helpers of the HtmlRenderer demo.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
