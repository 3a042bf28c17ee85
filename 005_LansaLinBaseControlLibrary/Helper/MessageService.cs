using System.Windows;
using LansaLin.BaseControlLibrary.Controls;

namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// IMessageService over XHMessageBox; the host registers it in DevExpress.Mvvm.ServiceContainer.Default.
    /// </summary>
    public class MessageService : IMessageService
    {
        /// <inheritdoc/>
        public MessageBoxResult ShowMessage(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon = MessageBoxImage.None)
        {
            return XHMessageBox.Show(messageBoxText, caption, button, icon);
        }
    }
}
