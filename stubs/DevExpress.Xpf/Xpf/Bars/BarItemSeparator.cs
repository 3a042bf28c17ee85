// Stand-in for DevExpress.Xpf.Bars.BarItemSeparator (DevExpress is not served here).
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// A separator between bar items.
    /// </summary>
    public class BarItemSeparator : Separator
    {
    }
}
