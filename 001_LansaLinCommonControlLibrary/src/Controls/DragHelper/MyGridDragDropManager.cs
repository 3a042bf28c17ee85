using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace LansaLin.CommonControlLibrary.Controls.DragHelper
{
    #region GridDragDropManagerClasses

    /// <summary>
    /// Start-drag arguments that carry the grid and manager, so handlers can tell which grid began
    /// the drag.
    /// </summary>
    public class MyGridStartDragEventArgs : StartDragEventArgs
    {

        /// <summary>
        /// Grid and Manager are set only here and by subclasses through the protected setters.
        /// </summary>
        public MyGridStartDragEventArgs(Grid grid, MyGridDragDropManager manager)
        {
            this.Manager = manager;
            this.Grid = grid;
        }

        /// <summary>
        /// Gets MyGridDragDropManager instance.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public MyGridDragDropManager Manager { get; protected set; }

        /// <summary>
        /// Returns the instance of the source Grid.
        /// </summary>
        public Grid Grid { get; protected set; }
    }

    /// <summary>
    /// Drop arguments. The source manager and dragged rows go to the base class, and the grid and
    /// this manager are kept alongside them.
    /// </summary>
    public class MyGridDropEventArgs : DropEventArgs
    {

        public MyGridDropEventArgs(Grid grid, MyGridDragDropManager manager, DragDropManagerBase sourceManager, IList dragRows)
            : base(sourceManager, dragRows)
        {
            this.Grid = grid;
            this.Manager = manager;
        }

        /// <summary>
        /// Gets MyGridDragDropManager instance.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public MyGridDragDropManager Manager { get; protected set; }

        /// <summary>
        /// Returns the instance of the source Grid.
        /// </summary>
        public Grid Grid { get; protected set; }
    }

    /// <summary>
    /// Drag-over arguments with the same shape as the drop arguments, raised while rows are held
    /// over a grid.
    /// </summary>
    public class MyGridDragOverEventArgs : DragDropDragOverEventArgs
    {

        public MyGridDragOverEventArgs(Grid grid, MyGridDragDropManager manager, DragDropManagerBase sourceManager, IList dragRows)
            : base(sourceManager, dragRows)
        {
            this.Manager = manager;
            this.Grid = grid;
        }

        /// <summary>
        /// Gets MyGridDragDropManager instance.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public MyGridDragDropManager Manager { get; protected set; }

        /// <summary>
        /// Returns the instance of the source Grid.
        /// </summary>
        public Grid Grid { get; protected set; }
    }

    /// <summary>
    /// Dropped arguments, raised after a drop with the same grid, manager, source manager and rows.
    /// </summary>
    public class MyGridDroppedEventArgs : DragDropEventArgs
    {
        public MyGridDroppedEventArgs(Grid grid, MyGridDragDropManager manager, DragDropManagerBase sourceManager, IList dragRows)
            : base(sourceManager, dragRows)
        {
            this.Grid = grid;
            this.Manager = manager;
        }

        /// <summary>
        /// Gets MyGridDragDropManager instance.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public MyGridDragDropManager Manager { get; protected set; }

        /// <summary>
        /// Gets Grid instance.
        /// </summary>
        public Grid Grid { get; protected set; }
    }
    #endregion
}
