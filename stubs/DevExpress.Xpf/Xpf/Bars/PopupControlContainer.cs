// Stand-in for DevExpress.Xpf.Bars.PopupControlContainer (DevExpress is not served here).
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// Holds any content shown in a drop-down.
    /// </summary>
    public class PopupControlContainer : ContentControl
    {
    }
}
