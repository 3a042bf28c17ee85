// Stand-in for DevExpress.Xpf.Editors.ColorEdit (DevExpress is not served here): a drop-down of the
// named WPF colours.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// Lets the user pick a colour.
    /// </summary>
    public class ColorEdit : ComboBox
    {
        /// <summary>
        /// Lists every colour of System.Windows.Media.Colors.
        /// </summary>
        public ColorEdit()
        {
            ItemsSource = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Select(p => new ComboBoxItem { Content = p.Name, Tag = p.GetValue(null), Background = new SolidColorBrush((Color)p.GetValue(null)) })
                .ToList();
        }

        /// <summary>
        /// Raised when the user picks another colour.
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// The picked colour; black until one is picked.
        /// </summary>
        public Color Color { get; private set; } = Colors.Black;

        /// <inheritdoc/>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem is ComboBoxItem item)
            {
                Color = (Color)item.Tag;
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
