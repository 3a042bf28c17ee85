// Stand-in for DevExpress.Xpf.Grid.TreeListControl (DevExpress is not served here): a WPF tree view
// with the View property that the markup sets.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// A tree of rows.
    /// </summary>
    public class TreeListControl : TreeView
    {
        /// <summary>
        /// The view settings of the tree.
        /// </summary>
        public TreeListView View { get; set; }
    }
}
