// Stand-in for DevExpress.Xpf.Grid.DragDrop.StartDragEventArgs (DevExpress is not served here).
using System;

namespace DevExpress.Xpf.Grid.DragDrop
{
    /// <summary>
    /// Arguments of a start of dragging.
    /// </summary>
    public class StartDragEventArgs : EventArgs
    {
    }
}
