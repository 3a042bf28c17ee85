// Stand-in for DevExpress.Xpf.Grid.TreeListStartDragEventArgs (DevExpress is not served here).
using DevExpress.Xpf.Grid.DragDrop;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Arguments of TreeListDragDropManager.StartDrag.
    /// </summary>
    public class TreeListStartDragEventArgs : StartDragEventArgs
    {
    }
}
