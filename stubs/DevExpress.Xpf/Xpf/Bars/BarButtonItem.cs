// Stand-in for DevExpress.Xpf.Bars.BarButtonItem (DevExpress is not served here): a WPF button that
// raises ItemClick.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// A clickable toolbar or menu item.
    /// </summary>
    public class BarButtonItem : Button
    {
        private ImageSource _glyph;

        /// <summary>
        /// Raised after the item is clicked.
        /// </summary>
        public event ItemClickEventHandler ItemClick;

        /// <summary>
        /// The item's image; shown when the item has no other content.
        /// </summary>
        public ImageSource Glyph
        {
            get { return _glyph; }
            set
            {
                _glyph = value;
                if (Content == null)
                {
                    Content = new Image { Source = value, Width = 16, Height = 16 };
                }
            }
        }

        /// <summary>
        /// Settable visibility: false collapses the item.
        /// </summary>
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <inheritdoc/>
        protected override void OnClick()
        {
            base.OnClick();
            ItemClick?.Invoke(this, new ItemClickEventArgs());
        }
    }
}
