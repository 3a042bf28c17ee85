using System.Windows;
using System.Windows.Media;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public partial class PtzControlViewModel
    {
        /// <summary>
        /// The Tag (a PTZ operation code) of the direction image that raised the event: the first
        /// element with a Tag from the event's source up; "0" (stop) when there is none.
        /// </summary>
        private static string GetImageTag(RoutedEventArgs e)
        {
            var element = e?.OriginalSource as DependencyObject;
            while (element != null)
            {
                var tag = (element as FrameworkElement)?.Tag;
                if (tag != null)
                {
                    return tag.ToString();
                }
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return "0";
        }
    }
}
