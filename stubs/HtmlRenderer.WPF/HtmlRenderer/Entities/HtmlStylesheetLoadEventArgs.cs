// Stand-in for HtmlRenderer's stylesheet-load event arguments (the HtmlRenderer.WPF package is not
// served here).
using System;

namespace HtmlRenderer.Entities
{
    /// <summary>
    /// Asks the handler for the stylesheet at Src.
    /// </summary>
    public class HtmlStylesheetLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for a stylesheet address.
        /// </summary>
        public HtmlStylesheetLoadEventArgs(string src)
        {
            Src = src;
        }

        /// <summary>
        /// The address of the stylesheet.
        /// </summary>
        public string Src { get; }

        /// <summary>
        /// The stylesheet text that the handler supplies, or null.
        /// </summary>
        public string SetStyleSheet { get; set; }
    }
}
