// Stand-in for DevExpress.Xpf.Bars.ItemClickEventArgs (DevExpress is not served here).
using System;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// Arguments of a bar item's ItemClick; the sender is the item.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
    }
}
