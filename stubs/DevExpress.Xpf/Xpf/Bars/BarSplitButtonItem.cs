// Stand-in for DevExpress.Xpf.Bars.BarSplitButtonItem (DevExpress is not served here): a button that
// opens its PopupControl.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// A bar button with a drop-down part.
    /// </summary>
    public class BarSplitButtonItem : Button
    {
        private Popup _popup;

        /// <summary>
        /// What the button drops down: a PopupMenu or a PopupControlContainer.
        /// </summary>
        public object PopupControl { get; set; }

        /// <summary>
        /// Opens the drop-down below the button.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            if (PopupControl is PopupMenu menu)
            {
                menu.ShowPopup(this, PlacementMode.Bottom);
                return;
            }
            if (_popup == null && PopupControl is UIElement content)
            {
                _popup = new Popup { Child = content, StaysOpen = false, PlacementTarget = this, Placement = PlacementMode.Bottom };
            }
            if (_popup != null)
            {
                _popup.IsOpen = true;
            }
        }
    }
}
