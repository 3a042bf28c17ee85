// Stand-in for DevExpress.Xpf.Grid.DragDrop.DragDropEventArgs (DevExpress is not served here).
using System;
using System.Collections;

namespace DevExpress.Xpf.Grid.DragDrop
{
    /// <summary>
    /// Arguments that carry the manager the rows come from and the dragged rows.
    /// </summary>
    public class DragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public DragDropEventArgs(DragDropManagerBase sourceManager, IList draggedRows)
        {
            SourceManager = sourceManager;
            DraggedRows = draggedRows;
        }

        /// <summary>
        /// The manager the rows come from.
        /// </summary>
        public DragDropManagerBase SourceManager { get; }

        /// <summary>
        /// The dragged rows.
        /// </summary>
        public IList DraggedRows { get; }

        /// <summary>
        /// Set by a handler that has dealt with the event.
        /// </summary>
        public bool Handled { get; set; }
    }
}
