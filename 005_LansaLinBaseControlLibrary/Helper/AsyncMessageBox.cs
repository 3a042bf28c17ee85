using System.Windows;
using LansaLin.BaseControlLibrary.Controls;

namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// Message boxes for code that runs on worker threads.
    /// </summary>
    public static class AsyncMessageBox
    {
        /// <summary>
        /// Shows the message on the UI thread, waits for the user and returns the button pressed.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption = "", MessageBoxButton button = MessageBoxButton.OK)
        {
            return XHMessageBox.Show(messageBoxText, caption, button);
        }
    }
}
