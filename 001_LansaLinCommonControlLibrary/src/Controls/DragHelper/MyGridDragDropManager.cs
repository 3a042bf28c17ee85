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

    /// <summary>
    /// Drags the children of a grid onto grids that have a manager too: StartDrag when a child
    /// starts to be dragged with the left button, DragOver while it is over a managed grid, Drop
    /// (a handler that sets Handled takes the drop over, else the child moves to the target grid)
    /// and Dropped after it.
    /// </summary>
    public class MyGridDragDropManager : DragDropManagerBase
    {
        private static readonly string DataFormat = typeof(MyGridDragDropManager).FullName;

        public event MyGridStartDragEventHandler StartDrag;
        public event MyGridDragOverEventHandler DragOver;
        public event MyGridDropEventHandler Drop;
        public event MyGridDroppedEventHandler Dropped;

        /// <summary>
        /// Manages the drags of a grid and the drops onto it.
        /// </summary>
        public MyGridDragDropManager(Grid grid)
        {
            this.Grid = grid;
            grid.AllowDrop = true;
            grid.MouseMove += this.Grid_MouseMove;
            grid.DragOver += this.Grid_DragOver;
            grid.Drop += this.Grid_Drop;
        }

        /// <summary>
        /// The grid managed.
        /// </summary>
        public Grid Grid { get; private set; }

        private void Grid_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            UIElement row = ChildOf(e.OriginalSource as DependencyObject);
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed || row == null)
            {
                return;
            }
            this.StartDrag?.Invoke(this, new MyGridStartDragEventArgs(this.Grid, this));
            DragDrop.DoDragDrop(this.Grid, new DataObject(DataFormat, System.Tuple.Create(this, (IList)new List<UIElement> { row })), DragDropEffects.Move);
        }

        private void Grid_DragOver(object sender, DragEventArgs e)
        {
            var data = e.Data.GetData(DataFormat) as System.Tuple<MyGridDragDropManager, IList>;
            e.Effects = data == null ? DragDropEffects.None : DragDropEffects.Move;
            if (data != null)
            {
                this.DragOver?.Invoke(this, new MyGridDragOverEventArgs(this.Grid, this, data.Item1, data.Item2));
            }
            e.Handled = true;
        }

        private void Grid_Drop(object sender, DragEventArgs e)
        {
            var data = e.Data.GetData(DataFormat) as System.Tuple<MyGridDragDropManager, IList>;
            if (data == null)
            {
                return;
            }
            var drop = new MyGridDropEventArgs(this.Grid, this, data.Item1, data.Item2);
            this.Drop?.Invoke(this, drop);
            if (!drop.Handled && data.Item1 != this)
            {
                foreach (UIElement row in data.Item2)
                {
                    data.Item1.Grid.Children.Remove(row);
                    this.Grid.Children.Add(row);
                }
            }
            e.Handled = true;
            this.Dropped?.Invoke(this, new MyGridDroppedEventArgs(this.Grid, this, data.Item1, data.Item2));
        }

        /// <summary>
        /// The child of the grid that holds the element, or null.
        /// </summary>
        private UIElement ChildOf(DependencyObject element)
        {
            while (element is System.Windows.Media.Visual && System.Windows.Media.VisualTreeHelper.GetParent(element) != this.Grid)
            {
                element = System.Windows.Media.VisualTreeHelper.GetParent(element);
            }
            return element is System.Windows.Media.Visual ? element as UIElement : null;
        }
    }
    #endregion
}
