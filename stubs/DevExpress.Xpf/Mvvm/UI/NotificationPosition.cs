// Stand-in for DevExpress.Mvvm.UI.NotificationPosition (DevExpress is not served here).
namespace DevExpress.Mvvm.UI
{
    /// <summary>
    /// Where custom notifications appear on the screen.
    /// </summary>
    public enum NotificationPosition
    {
        /// <summary>
        /// Bottom right corner of the work area, newer notifications above older ones.
        /// </summary>
        BottomRight,
    }
}
