// Stand-in for AdvancedCCI.SharpParamChanageArgs (the picture-annotation library is not available here).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AdvancedCCI
{
    /// <summary>
    /// New pen and brush settings for the shape being drawn.
    /// </summary>
    public class SharpParamChanageArgs : EventArgs
    {
        /// <summary>
        /// Pen width in pixels.
        /// </summary>
        public float LinePen_Width { get; set; } = 1;

        /// <summary>
        /// Pen dash style.
        /// </summary>
        public DashStyle LinePen_DashStyle { get; set; }

        /// <summary>
        /// Pen colour.
        /// </summary>
        public Color LinePen_Color { get; set; } = Color.Black;

        /// <summary>
        /// Fill colour.
        /// </summary>
        public Color FillBrush_Color { get; set; } = Color.Transparent;
    }
}
