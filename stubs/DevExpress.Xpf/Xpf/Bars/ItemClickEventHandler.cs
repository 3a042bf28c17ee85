// Stand-in for DevExpress.Xpf.Bars.ItemClickEventHandler (DevExpress is not served here).
namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// Handles a bar item's ItemClick.
    /// </summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
