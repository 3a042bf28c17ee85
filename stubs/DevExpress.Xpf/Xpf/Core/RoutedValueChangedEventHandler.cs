// Stand-in for DevExpress.Xpf.Core.RoutedValueChangedEventHandler<T> (DevExpress is not served here).
namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// Handles a value change.
    /// </summary>
    public delegate void RoutedValueChangedEventHandler<T>(object sender, RoutedValueChangedEventArgs<T> e);
}
