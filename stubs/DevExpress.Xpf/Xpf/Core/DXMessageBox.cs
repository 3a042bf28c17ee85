// Stand-in for DevExpress.Xpf.Core.DXMessageBox (DevExpress is not served here): WPF's message box.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// Modal message boxes.
    /// </summary>
    public static class DXMessageBox
    {
        /// <summary>
        /// Shows the text with the caption and buttons, owned by the window, and returns the button pressed.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button)
        {
            return owner == null
                ? MessageBox.Show(messageBoxText, caption, button)
                : MessageBox.Show(owner, messageBoxText, caption, button);
        }
    }
}
