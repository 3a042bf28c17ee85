/*
 * Declares the delegate signatures for drag-start, drag-over, drop, dropped and change
 * notifications, each taking a sender and its own event-args type.
 */
using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
namespace LansaLin.CommonControlLibrary.Controls.DragHelper
{
    public delegate void MyGridDragOverEventHandler(object sender, MyGridDragOverEventArgs e);
    public delegate void MyGridDropEventHandler(object sender, MyGridDropEventArgs e);
    public delegate void MyGridDroppedEventHandler(object sender, MyGridDroppedEventArgs e);
    public delegate void MyGridStartDragEventHandler(object sender, MyGridStartDragEventArgs e);
    public delegate void NotifyChangedHandler(object sender, NotifyChangedEventArgs e);
}
