// Stand-in for AdvancedCCI.SharpArgs (the picture-annotation library is not available here).
using System.Collections.Generic;
using System.Drawing;

namespace AdvancedCCI
{
    /// <summary>
    /// A shape to draw (or a command, when IsCreateSharp is false) with its pen and brush.
    /// </summary>
    public class SharpArgs : SharpParamChanageArgs
    {
        /// <summary>
        /// The shape type, such as LineSharp or IconSharp, or the name of the command.
        /// </summary>
        public string sharpType { get; set; }

        /// <summary>
        /// The icon of an IconSharp.
        /// </summary>
        public Bitmap Icon { get; set; }

        /// <summary>
        /// Whether a click must be a minimum distance from the shape's line to hit it.
        /// </summary>
        public bool bCheckMinDistince { get; set; } = true;

        /// <summary>
        /// Points collected while a multi-point shape is drawn.
        /// </summary>
        public List<PointF> listPoints { get; set; }

        /// <summary>
        /// True for a shape, false for a command such as save.
        /// </summary>
        public bool IsCreateSharp { get; set; } = true;
    }
}
