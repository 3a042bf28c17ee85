// Stand-in for DevExpress.Xpf.Bars.PopupMenu (DevExpress is not served here): a list of bar items
// shown in a WPF popup.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// A pop-up menu of bar items; it closes when one of them is clicked.
    /// </summary>
    public class PopupMenu : ItemsControl
    {
        private Popup _popup;

        /// <summary>
        /// Closes the menu when an item is clicked.
        /// </summary>
        public PopupMenu()
        {
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, e) =>
            {
                if (_popup != null)
                {
                    _popup.IsOpen = false;
                }
            }));
        }

        /// <summary>
        /// Raised before the menu opens; setting Cancel keeps it closed.
        /// </summary>
        public event CancelEventHandler Opening;

        /// <summary>
        /// Raises Opening and, unless cancelled, opens the menu at the target.
        /// </summary>
        internal void ShowPopup(UIElement target, PlacementMode placement)
        {
            CancelEventArgs args = new CancelEventArgs();
            Opening?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }
            if (_popup == null)
            {
                _popup = new Popup
                {
                    StaysOpen = false,
                    Child = new Border { Background = SystemColors.MenuBrush, BorderBrush = SystemColors.ActiveBorderBrush, BorderThickness = new Thickness(1), Child = this },
                };
            }
            _popup.PlacementTarget = target;
            _popup.Placement = placement;
            _popup.IsOpen = true;
        }
    }
}
