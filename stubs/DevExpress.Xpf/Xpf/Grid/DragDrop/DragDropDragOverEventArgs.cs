// Stand-in for DevExpress.Xpf.Grid.DragDrop.DragDropDragOverEventArgs (DevExpress is not served here).
using System.Collections;

namespace DevExpress.Xpf.Grid.DragDrop
{
    /// <summary>
    /// Arguments of dragging over a target.
    /// </summary>
    public class DragDropDragOverEventArgs : DragDropEventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public DragDropDragOverEventArgs(DragDropManagerBase sourceManager, IList draggedRows)
            : base(sourceManager, draggedRows)
        {
        }
    }
}
