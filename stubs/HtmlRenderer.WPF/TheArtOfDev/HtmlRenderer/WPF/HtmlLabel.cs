// Stand-in for TheArtOfDev.HtmlRenderer.WPF.HtmlLabel (the HtmlRenderer.WPF package is not served
// here). No HTML renderer is rebuilt: the label holds no document, so it never asks for stylesheets
// or images.
using System;
using System.Windows.Controls;
using HtmlRenderer.Entities;

namespace TheArtOfDev.HtmlRenderer.WPF
{
    /// <summary>
    /// A small HTML view sized to its content.
    /// </summary>
    public class HtmlLabel : Control
    {
#pragma warning disable CS0067
        /// <summary>
        /// Raised when the document needs a stylesheet.
        /// </summary>
        public event EventHandler<HtmlStylesheetLoadEventArgs> StylesheetLoad;

        /// <summary>
        /// Raised when the document needs an image.
        /// </summary>
        public event EventHandler<HtmlImageLoadEventArgs> ImageLoad;
#pragma warning restore CS0067

        /// <summary>
        /// Whether images are loaded before the label is shown rather than after.
        /// </summary>
        public bool AvoidImagesLateLoading { get; set; }
    }
}
