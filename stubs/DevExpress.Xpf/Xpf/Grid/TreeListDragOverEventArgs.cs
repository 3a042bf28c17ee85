// Stand-in for DevExpress.Xpf.Grid.TreeListDragOverEventArgs (DevExpress is not served here).
using System.Collections;
using DevExpress.Xpf.Grid.DragDrop;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Arguments of TreeListDragDropManager.DragOver.
    /// </summary>
    public class TreeListDragOverEventArgs : DragDropDragOverEventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public TreeListDragOverEventArgs(DragDropManagerBase sourceManager, IList draggedRows)
            : base(sourceManager, draggedRows)
        {
        }
    }
}
