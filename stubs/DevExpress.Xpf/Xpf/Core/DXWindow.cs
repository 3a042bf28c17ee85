// Stand-in for DevExpress.Xpf.Core.DXWindow (DevExpress is not served here): a plain WPF window.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// The window base of the project's DevExpress-styled windows.
    /// </summary>
    public class DXWindow : Window
    {
    }
}
