using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace LansaLin.BaseControlLibrary.Controls
{
    /// <summary>
    /// Helpers for walking the element tree.
    /// </summary>
    public static class XHControlHelper
    {
        /// <summary>
        /// The element itself or its nearest ancestor of type T, or null. Content elements such as
        /// a Run are walked through their logical parents.
        /// </summary>
        public static T VisualUpwardSearchParent<T>(DependencyObject source) where T : DependencyObject
        {
            while (source != null && !(source is T))
            {
                source = source is Visual || source is Visual3D
                    ? VisualTreeHelper.GetParent(source)
                    : LogicalTreeHelper.GetParent(source);
            }
            return (T)source;
        }
    }
}
