// Stand-in for DevExpress.Xpf.Editors.SpinEdit (DevExpress is not served here): a WPF text box that
// holds a number.
using System.Globalization;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// A numeric editor.
    /// </summary>
    public class SpinEdit : TextBox
    {
        /// <summary>
        /// The number in the text; 0 when the text is not a number.
        /// </summary>
        public decimal Value
        {
            get { return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal value) ? value : 0m; }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }
    }
}
