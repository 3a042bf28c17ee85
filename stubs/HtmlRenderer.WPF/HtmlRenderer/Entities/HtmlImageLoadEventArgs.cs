// Stand-in for HtmlRenderer's image-load event arguments (the HtmlRenderer.WPF package is not served
// here).
using System;
using System.Windows.Media;

namespace HtmlRenderer.Entities
{
    /// <summary>
    /// Asks the handler for the image at Src.
    /// </summary>
    public class HtmlImageLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments for an image address.
        /// </summary>
        public HtmlImageLoadEventArgs(string src)
        {
            Src = src;
        }

        /// <summary>
        /// The address of the image.
        /// </summary>
        public string Src { get; }

        /// <summary>
        /// The image that the handler supplies, or null.
        /// </summary>
        public ImageSource Image { get; set; }

        /// <summary>
        /// Set by a handler that has supplied the image.
        /// </summary>
        public bool Handled { get; set; }
    }
}
