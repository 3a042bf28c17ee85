// Stand-in for DevExpress.Xpf.Core.RoutedValueChangedEventArgs<T> (DevExpress is not served here),
// with the (old, new) constructor that the project calls.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// The old and new value of a change.
    /// </summary>
    public class RoutedValueChangedEventArgs<T> : RoutedEventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public RoutedValueChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// The value before the change.
        /// </summary>
        public T OldValue { get; }

        /// <summary>
        /// The value after the change.
        /// </summary>
        public T NewValue { get; }
    }
}
