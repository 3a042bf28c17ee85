using System.Windows;

namespace LansaLin.CommonControlLibrary.Controls
{
    #region 拖拽
    /// <summary>
    /// 拖拽类型
    /// </summary>
    public enum DragDirection
    {
        /// <summary>
        /// Each value is a single distinct bit, with a gap bit between rows: TopRight is 4,
        /// MiddleLeft 16, MiddleRight 64, BottomLeft 256, BottomRight 1024.
        /// </summary>
        TopLeft = 1,
        TopCenter = TopLeft << 1,
        TopRight = TopCenter << 1,

        MiddleLeft = TopRight << 2,
        MiddleCenter = MiddleLeft << 1,
        MiddleRight = MiddleCenter << 1,

        BottomLeft = MiddleRight << 2,
        BottomCenter = BottomLeft << 1,
        BottomRight = BottomCenter << 1,
    }

    /// <summary>
    /// 拖拽改变事件
    /// </summary>
    /// <param name="Sender">事件发送者</param>
    /// <param name="e">事件参数</param>
    public delegate void DragChangedEventHandler(object Sender, DragChangedEventArgs e);

    /// <summary>
    /// 拖拽改变事件参数: the handle dragged and the bounds the element has after the change.
    /// </summary>
    public class DragChangedEventArgs : RoutedEventArgs
    {
        public DragChangedEventArgs(RoutedEvent routedEvent, DragDirection direction, Rect newBound) : base(routedEvent)
        {
            this.Direction = direction;
            this.NewBound = newBound;
        }

        /// <summary>
        /// The handle that was dragged.
        /// </summary>
        public DragDirection Direction { get; private set; }

        /// <summary>
        /// The element's bounds after the drag.
        /// </summary>
        public Rect NewBound { get; private set; }
    }

    #endregion
}
