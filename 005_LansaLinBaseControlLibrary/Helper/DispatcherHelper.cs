using System;
using System.Windows;
using System.Windows.Threading;

namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// Runs work on the UI thread.
    /// </summary>
    public static class DispatcherHelper
    {
        /// <summary>
        /// Runs the action on the application's UI thread and waits for it; on that thread (or with
        /// no application) it runs at once.
        /// </summary>
        public static void Invoke(Action action)
        {
            Dispatcher dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
    }
}
