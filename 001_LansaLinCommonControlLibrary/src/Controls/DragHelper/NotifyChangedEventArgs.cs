/*
 * Routed event arguments that carry two zoom factors, one per axis, set by the constructor and
 * writable afterwards.
 */
using System.Windows;

namespace LansaLin.CommonControlLibrary.Controls.DragHelper
{
    public class NotifyChangedEventArgs : RoutedEventArgs
    {
        public double XZoom { get; set; }
        public double YZoom { get; set; }

        public NotifyChangedEventArgs(RoutedEvent Event, double xZoom, double yZoom) : base(Event)
        {
            this.XZoom = xZoom;
            this.YZoom = yZoom;
        }
    }
}
