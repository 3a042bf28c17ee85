// Stand-in for DevExpress.Xpf.Grid.TreeListDragDropManager (DevExpress is not served here). It
// declares the drag events that subclasses handle; no tree in the project attaches a manager, so no
// drag sequence feeds them here.
using System;
using DevExpress.Xpf.Grid.DragDrop;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Drag and drop of tree rows.
    /// </summary>
    public class TreeListDragDropManager : DragDropManagerBase
    {
#pragma warning disable CS0067
        /// <summary>
        /// Raised when rows start to be dragged.
        /// </summary>
        public event EventHandler<TreeListStartDragEventArgs> StartDrag;

        /// <summary>
        /// Raised while rows are dragged over a tree.
        /// </summary>
        public event EventHandler<TreeListDragOverEventArgs> DragOver;

        /// <summary>
        /// Raised when rows are dropped; a handler that sets Handled takes over the drop.
        /// </summary>
        public event EventHandler<TreeListDropEventArgs> Drop;

        /// <summary>
        /// Raised after a drop.
        /// </summary>
        public event EventHandler<TreeListDroppedEventArgs> Dropped;
#pragma warning restore CS0067
    }
}
