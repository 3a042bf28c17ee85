// Stand-in for DevExpress.Mvvm.UI.NotificationService (DevExpress is not served here): custom
// notifications shown as small top-most windows in a corner of the screen.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevExpress.Mvvm.UI
{
    /// <summary>
    /// Creates custom notifications: each shows its view model through CustomNotificationTemplate
    /// for CustomNotificationDuration.
    /// </summary>
    public class NotificationService
    {
        /// <summary>
        /// The notification windows open now, oldest first, across all services.
        /// </summary>
        private static readonly List<Window> OpenWindows = new List<Window>();

        /// <summary>
        /// The application's id; custom notifications do not use it.
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// How long a notification stays.
        /// </summary>
        public TimeSpan CustomNotificationDuration { get; set; } = TimeSpan.FromSeconds(6);

        /// <summary>
        /// Where notifications appear.
        /// </summary>
        public NotificationPosition CustomNotificationPosition { get; set; }

        /// <summary>
        /// How many notifications may be visible at once; showing one more closes the oldest.
        /// </summary>
        public int CustomNotificationVisibleMaxCount { get; set; } = 3;

        /// <summary>
        /// Template that shows the view model.
        /// </summary>
        public DataTemplate CustomNotificationTemplate { get; set; }

        /// <summary>
        /// Style of the element that holds the template; it is applied when its target type fits a ContentControl.
        /// </summary>
        public Style CustomNotificationStyle { get; set; }

        /// <summary>
        /// Creates a notification for the view model.
        /// </summary>
        public INotification CreateCustomNotification(object viewModel)
        {
            return new CustomNotification(this, viewModel);
        }

        /// <summary>
        /// A notification window built when ShowAsync is called.
        /// </summary>
        private sealed class CustomNotification : INotification
        {
            private readonly NotificationService _service;
            private readonly object _viewModel;

            public CustomNotification(NotificationService service, object viewModel)
            {
                _service = service;
                _viewModel = viewModel;
            }

            /// <inheritdoc/>
            public Task ShowAsync()
            {
                var closed = new TaskCompletionSource<bool>();
                ContentControl content = new ContentControl { Content = _viewModel, ContentTemplate = _service.CustomNotificationTemplate };
                Style style = _service.CustomNotificationStyle;
                if (style != null && (style.TargetType == null || style.TargetType.IsAssignableFrom(typeof(ContentControl))))
                {
                    content.Style = style;
                }
                Window window = new Window
                {
                    Content = content,
                    WindowStyle = WindowStyle.None,
                    AllowsTransparency = true,
                    Background = Brushes.Transparent,
                    ResizeMode = ResizeMode.NoResize,
                    ShowInTaskbar = false,
                    ShowActivated = false,
                    Topmost = true,
                    SizeToContent = SizeToContent.WidthAndHeight,
                };
                DispatcherTimer timer = new DispatcherTimer { Interval = _service.CustomNotificationDuration };
                timer.Tick += (sender, e) => window.Close();
                window.MouseLeftButtonUp += (sender, e) => window.Close();
                window.Closed += (sender, e) =>
                {
                    timer.Stop();
                    OpenWindows.Remove(window);
                    Arrange();
                    closed.TrySetResult(true);
                };
                window.SizeChanged += (sender, e) => Arrange();
                while (OpenWindows.Count >= Math.Max(1, _service.CustomNotificationVisibleMaxCount))
                {
                    Window oldest = OpenWindows[0];
                    OpenWindows.RemoveAt(0);
                    oldest.Close();
                }
                OpenWindows.Add(window);
                window.Show();
                timer.Start();
                return closed.Task;
            }

            /// <summary>
            /// Stacks the open windows upwards from the bottom right corner, newest on top.
            /// </summary>
            private static void Arrange()
            {
                Rect area = SystemParameters.WorkArea;
                double bottom = area.Bottom;
                foreach (Window window in OpenWindows)
                {
                    window.Left = area.Right - window.ActualWidth;
                    window.Top = bottom - window.ActualHeight;
                    bottom = window.Top;
                }
            }
        }
    }
}
