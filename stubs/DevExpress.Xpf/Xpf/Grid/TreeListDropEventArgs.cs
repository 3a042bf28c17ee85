// Stand-in for DevExpress.Xpf.Grid.TreeListDropEventArgs (DevExpress is not served here).
using System.Collections;
using DevExpress.Xpf.Grid.DragDrop;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Arguments of TreeListDragDropManager.Drop: the dragged rows (TreeListNode) and the node they fell on.
    /// </summary>
    public class TreeListDropEventArgs : DropEventArgs
    {
        /// <summary>
        /// Creates the arguments; targetNode is null for a drop on empty space.
        /// </summary>
        public TreeListDropEventArgs(DragDropManagerBase sourceManager, IList draggedRows, TreeListNode targetNode)
            : base(sourceManager, draggedRows)
        {
            TargetNode = targetNode;
        }

        /// <summary>
        /// The node the rows were dropped on, or null.
        /// </summary>
        public TreeListNode TargetNode { get; }
    }
}
