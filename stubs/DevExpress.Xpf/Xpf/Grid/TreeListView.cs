// Stand-in for DevExpress.Xpf.Grid.TreeListView (DevExpress is not served here).
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// The view settings of a TreeListControl; the markup only names it.
    /// </summary>
    public class TreeListView : FrameworkContentElement
    {
    }
}
