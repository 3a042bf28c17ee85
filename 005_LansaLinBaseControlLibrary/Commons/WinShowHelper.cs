using System.Windows;

namespace LansaLin.Commons
{
    /// <summary>
    /// Places the client's dialogs. (In this WPF assembly: LansaLin.Common has no WPF.)
    /// </summary>
    public static class WinShowHelper
    {
        /// <summary>
        /// Keeps the window topmost when CacheData.WinOwnerOrTop is set, else makes the main window
        /// its owner (when there is a shown main window other than it).
        /// </summary>
        public static void SetWinOwnerOrTop(Window window)
        {
            if (CacheData.WinOwnerOrTop)
            {
                window.Topmost = true;
                return;
            }
            var main = Application.Current?.MainWindow;
            if (main != null && main != window && main.IsLoaded)
            {
                window.Owner = main;
            }
        }
    }
}
