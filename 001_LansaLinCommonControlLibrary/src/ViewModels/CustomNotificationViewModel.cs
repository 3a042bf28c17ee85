/*
 * POCO view model holding a caption and arbitrary content for a custom notification.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    [POCOViewModel]
    public class CustomNotificationViewModel
    {
        public virtual string Caption { get; set; }
        public virtual object Content { get; set; }
    }
}
