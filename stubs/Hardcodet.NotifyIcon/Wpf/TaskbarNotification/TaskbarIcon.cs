// Stand-in for Hardcodet.Wpf.TaskbarNotification.TaskbarIcon (the Hardcodet.NotifyIcon.Wpf package
// is not served here). No icon is put in the notification area; the icon shows custom balloons as
// WPF popups in the bottom right corner of the work area.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace Hardcodet.Wpf.TaskbarNotification
{
    /// <summary>
    /// Shows one custom balloon at a time and closes it on request or after a timeout.
    /// </summary>
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        /// <summary>
        /// Raised on the balloon before it closes; a handler that sets Handled keeps it open (to
        /// play a fade-out, for example) and then closes the popup itself.
        /// </summary>
        public static readonly RoutedEvent BalloonClosingEvent = EventManager.RegisterRoutedEvent(
            "BalloonClosing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TaskbarIcon));

        /// <summary>
        /// The icon that shows a balloon; inherited by the balloon's popup and content.
        /// </summary>
        public static readonly DependencyProperty ParentTaskbarIconProperty = DependencyProperty.RegisterAttached(
            "ParentTaskbarIcon", typeof(TaskbarIcon), typeof(TaskbarIcon),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        private Popup _popup;
        private DispatcherTimer _closeTimer;

        /// <summary>
        /// The icon's tooltip text.
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// True once Dispose has run.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// The popup that shows the current balloon, or null.
        /// </summary>
        public Popup CustomBalloon => _popup;

        /// <summary>
        /// Adds a handler of BalloonClosingEvent to a balloon.
        /// </summary>
        public static void AddBalloonClosingHandler(DependencyObject element, RoutedEventHandler handler)
        {
            ((UIElement)element).AddHandler(BalloonClosingEvent, handler);
        }

        /// <summary>
        /// The icon that shows the balloon (or popup) that the element belongs to, or null.
        /// </summary>
        public static TaskbarIcon GetParentTaskbarIcon(DependencyObject element)
        {
            return (TaskbarIcon)element?.GetValue(ParentTaskbarIconProperty);
        }

        /// <summary>
        /// Shows the balloon in a popup, replacing the current one; with a timeout it closes after that many milliseconds.
        /// </summary>
        public void ShowCustomBalloon(UIElement balloon, PopupAnimation animation, int? timeout = null)
        {
            CloseCurrentPopup();
            Rect area = SystemParameters.WorkArea;
            _popup = new Popup
            {
                Child = balloon,
                PopupAnimation = animation,
                AllowsTransparency = true,
                Placement = PlacementMode.AbsolutePoint,
                StaysOpen = true,
            };
            _popup.SetValue(ParentTaskbarIconProperty, this);
            balloon.SetValue(ParentTaskbarIconProperty, this);
            balloon.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _popup.HorizontalOffset = area.Right - balloon.DesiredSize.Width;
            _popup.VerticalOffset = area.Bottom - balloon.DesiredSize.Height;
            _popup.IsOpen = true;
            if (timeout.HasValue)
            {
                _closeTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(timeout.Value) };
                _closeTimer.Tick += (sender, e) => CloseBalloon();
                _closeTimer.Start();
            }
        }

        /// <summary>
        /// Raises BalloonClosingEvent on the balloon and closes it unless a handler set Handled.
        /// </summary>
        public void CloseBalloon()
        {
            _closeTimer?.Stop();
            if (_popup?.Child is UIElement balloon)
            {
                RoutedEventArgs args = new RoutedEventArgs(BalloonClosingEvent, balloon);
                balloon.RaiseEvent(args);
                if (args.Handled)
                {
                    return;
                }
            }
            CloseCurrentPopup();
        }

        /// <summary>
        /// Starts the balloon's timeout again.
        /// </summary>
        public void ResetBalloonCloseTimer()
        {
            if (_closeTimer != null && _closeTimer.IsEnabled)
            {
                _closeTimer.Stop();
                _closeTimer.Start();
            }
        }

        /// <summary>
        /// Closes the balloon without raising BalloonClosingEvent.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;
            CloseCurrentPopup();
        }

        private void CloseCurrentPopup()
        {
            _closeTimer?.Stop();
            _closeTimer = null;
            Popup popup = _popup;
            _popup = null;
            if (popup != null)
            {
                popup.IsOpen = false;
                popup.Child = null;
            }
        }
    }
}
