using System;
using System.Windows;

namespace LansaLin.CommonControlLibrary.Common
{
    /// <summary>
    /// Lets a view model close its window: bind <c>DialogCloser.DialogResult</c> on the window to
    /// the view model's <c>bool? DialogResult</c>; a non-null value closes the window.
    /// </summary>
    public static class DialogCloser
    {
        /// <summary>
        /// Identifies the DialogResult attached property.
        /// </summary>
        public static readonly DependencyProperty DialogResultProperty = DependencyProperty.RegisterAttached(
            "DialogResult", typeof(bool?), typeof(DialogCloser), new PropertyMetadata(null, OnDialogResultChanged));

        /// <summary>
        /// Gets the dialog result set on the window.
        /// </summary>
        public static bool? GetDialogResult(Window window)
        {
            return (bool?)window.GetValue(DialogResultProperty);
        }

        /// <summary>
        /// Sets the dialog result, which closes the window when it is not null.
        /// </summary>
        public static void SetDialogResult(Window window, bool? value)
        {
            window.SetValue(DialogResultProperty, value);
        }

        private static void OnDialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Window window = d as Window;
            bool? result = (bool?)e.NewValue;
            if (window == null || result == null)
            {
                return;
            }
            try
            {
                // Only a window shown with ShowDialog takes a DialogResult (which also closes it).
                window.DialogResult = result;
            }
            catch (InvalidOperationException)
            {
                window.Close();
            }
        }
    }
}
