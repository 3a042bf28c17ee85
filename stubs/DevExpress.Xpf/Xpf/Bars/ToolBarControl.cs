// Stand-in for DevExpress.Xpf.Bars.ToolBarControl (DevExpress is not served here): a WPF toolbar.
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// A toolbar of bar items. It has neither a customisation menu nor a drag widget, so the two
    /// switches below only record what the markup asks for.
    /// </summary>
    public class ToolBarControl : ToolBar
    {
        /// <summary>
        /// Whether a customisation menu is offered.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }

        /// <summary>
        /// Whether a drag widget is shown.
        /// </summary>
        public bool ShowDragWidget { get; set; }
    }
}
