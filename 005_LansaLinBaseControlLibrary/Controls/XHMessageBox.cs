using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace LansaLin.BaseControlLibrary.Controls
{
    /// <summary>
    /// Modal message boxes owned by the application's active window.
    /// </summary>
    public static class XHMessageBox
    {
        /// <summary>
        /// Shows the message and returns the button pressed. Called off the UI thread, it runs
        /// there and waits.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption = "", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage icon = MessageBoxImage.None)
        {
            Dispatcher dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                return dispatcher.Invoke(() => Show(messageBoxText, caption, button, icon));
            }
            Window owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
            return owner == null
                ? MessageBox.Show(messageBoxText, caption, button, icon)
                : MessageBox.Show(owner, messageBoxText, caption, button, icon);
        }
    }
}
