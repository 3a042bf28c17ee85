// Stand-in for DevExpress.Xpf.Grid.DragDrop.DragDropManagerBase (DevExpress is not served here).
namespace DevExpress.Xpf.Grid.DragDrop
{
    /// <summary>
    /// Base of the drag-and-drop managers.
    /// </summary>
    public abstract class DragDropManagerBase
    {
    }
}
