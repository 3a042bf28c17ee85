// Stand-in for DevExpress.Mvvm.INotification (DevExpress is not served here).
using System.Threading.Tasks;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// A notification created by a notification service.
    /// </summary>
    public interface INotification
    {
        /// <summary>
        /// Shows the notification; the task ends when it has closed.
        /// </summary>
        Task ShowAsync();
    }
}
