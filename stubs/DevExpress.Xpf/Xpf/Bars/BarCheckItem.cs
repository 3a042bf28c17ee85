// Stand-in for DevExpress.Xpf.Bars.BarCheckItem (DevExpress is not served here): a WPF toggle button
// that raises ItemClick after it has toggled.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace DevExpress.Xpf.Bars
{
    /// <summary>
    /// A toolbar or menu item with a checked state.
    /// </summary>
    public class BarCheckItem : ToggleButton
    {
        private ImageSource _glyph;

        /// <summary>
        /// Raised after the item is clicked and its IsChecked has toggled.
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
        /// The item's hint, shown as its tooltip.
        /// </summary>
        public object Hint
        {
            get { return ToolTip; }
            set { ToolTip = value; }
        }

        /// <inheritdoc/>
        protected override void OnClick()
        {
            base.OnClick();
            ItemClick?.Invoke(this, new ItemClickEventArgs());
        }
    }
}
