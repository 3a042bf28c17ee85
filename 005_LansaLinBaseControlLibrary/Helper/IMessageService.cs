using System.Windows;

namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// The message-box service that view models get with GetService.
    /// </summary>
    public interface IMessageService
    {
        /// <summary>
        /// Shows the message and returns the button pressed.
        /// </summary>
        MessageBoxResult ShowMessage(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon = MessageBoxImage.None);
    }
}
