// Stand-in for DevExpress.Xpf.Bars.BarManager (DevExpress is not served here): the DXContextMenu
// attached property, which opens a PopupMenu on a right click.
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// Attaches pop-up menus to elements.
    /// </summary>
    public static class BarManager
    {
        /// <summary>
        /// The PopupMenu that a right click on the element opens.
        /// </summary>
        public static readonly DependencyProperty DXContextMenuProperty = DependencyProperty.RegisterAttached(
            "DXContextMenu", typeof(PopupMenu), typeof(BarManager), new PropertyMetadata(null, OnDXContextMenuChanged));

        /// <summary>
        /// Gets the element's pop-up menu.
        /// </summary>
        public static PopupMenu GetDXContextMenu(DependencyObject element)
        {
            return (PopupMenu)element.GetValue(DXContextMenuProperty);
        }

        /// <summary>
        /// Sets the element's pop-up menu.
        /// </summary>
        public static void SetDXContextMenu(DependencyObject element, PopupMenu value)
        {
            element.SetValue(DXContextMenuProperty, value);
        }

        private static void OnDXContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UIElement element && e.OldValue == null)
            {
                element.MouseRightButtonUp += OnMouseRightButtonUp;
            }
        }

        private static void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            UIElement element = (UIElement)sender;
            PopupMenu menu = GetDXContextMenu(element);
            if (menu != null)
            {
                menu.ShowPopup(element, PlacementMode.MousePoint);
                e.Handled = true;
            }
        }
    }
}
