// Stand-in for AdvancedCCI.MainCCIPanel (the picture-annotation library is not available here). No
// drawing surface is rebuilt: the panel keeps the editing state that the toolbar sends it.
using System;
using System.Windows.Controls;

namespace AdvancedCCI
{
    /// <summary>
    /// The annotation surface over a picture.
    /// </summary>
    public class MainCCIPanel : Canvas
    {
        /// <summary>
        /// Whether the panel accepts new shapes.
        /// </summary>
        public bool bIsEdit { get; set; }

        /// <summary>
        /// The file that holds the shapes of the picture.
        /// </summary>
        public string SharpFile { get; set; }

        /// <summary>
        /// The shape that the next drawing on the panel creates, or null.
        /// </summary>
        private SharpArgs _currentSharp;

        /// <summary>
        /// Starts a shape in edit mode; a command (IsCreateSharp false) ends the current one.
        /// </summary>
        public void SharpCreateing(object sender, SharpArgs e)
        {
            _currentSharp = bIsEdit && e.IsCreateSharp ? e : null;
        }

        /// <summary>
        /// Ends the current shape.
        /// </summary>
        public void CancelSharpCreate(object sender, EventArgs e)
        {
            _currentSharp = null;
        }

        /// <summary>
        /// Applies new pen and brush settings to the current shape.
        /// </summary>
        public void SharpParamChanaged(object sender, SharpParamChanageArgs e)
        {
            if (_currentSharp != null)
            {
                _currentSharp.LinePen_Width = e.LinePen_Width;
                _currentSharp.LinePen_DashStyle = e.LinePen_DashStyle;
                _currentSharp.LinePen_Color = e.LinePen_Color;
                _currentSharp.FillBrush_Color = e.FillBrush_Color;
            }
        }

        /// <summary>
        /// Ends the current shape before a save. The stand-in draws no shapes, so SharpFile is not written.
        /// </summary>
        public void SharpSaveing(object sender, SharpArgs e)
        {
            _currentSharp = null;
        }
    }
}
