// Stand-in for DevExpress.Xpf.Grid.TreeListDroppedEventArgs (DevExpress is not served here).
using System.Collections;
using DevExpress.Xpf.Grid.DragDrop;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Arguments of TreeListDragDropManager.Dropped.
    /// </summary>
    public class TreeListDroppedEventArgs : DragDropEventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public TreeListDroppedEventArgs(DragDropManagerBase sourceManager, IList draggedRows)
            : base(sourceManager, draggedRows)
        {
        }
    }
}
