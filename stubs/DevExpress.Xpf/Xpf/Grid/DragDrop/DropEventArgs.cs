// Stand-in for DevExpress.Xpf.Grid.DragDrop.DropEventArgs (DevExpress is not served here).
using System.Collections;

namespace DevExpress.Xpf.Grid.DragDrop
{
    /// <summary>
    /// Arguments of a drop.
    /// </summary>
    public class DropEventArgs : DragDropEventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public DropEventArgs(DragDropManagerBase sourceManager, IList draggedRows)
            : base(sourceManager, draggedRows)
        {
        }
    }
}
