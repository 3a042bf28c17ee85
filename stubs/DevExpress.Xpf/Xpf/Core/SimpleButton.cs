// Stand-in for DevExpress.Xpf.Core.SimpleButton (DevExpress is not served here): a plain WPF button.
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// A push button.
    /// </summary>
    public class SimpleButton : Button
    {
    }
}
