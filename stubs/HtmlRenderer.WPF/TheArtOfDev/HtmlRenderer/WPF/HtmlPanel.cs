// Stand-in for TheArtOfDev.HtmlRenderer.WPF.HtmlPanel (the HtmlRenderer.WPF package is not served
// here). No HTML renderer is rebuilt: the panel holds no document, so it never asks for stylesheets
// or images and has no element to scroll to.
using System;
using System.Windows;
using System.Windows.Controls;
using HtmlRenderer.Entities;

namespace TheArtOfDev.HtmlRenderer.WPF
{
    /// <summary>
    /// A scrollable HTML view.
    /// </summary>
    public class HtmlPanel : ScrollViewer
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

        /// <summary>
        /// Raised when a document has been laid out.
        /// </summary>
        public event RoutedEventHandler LoadComplete;
#pragma warning restore CS0067

        /// <summary>
        /// Scrolls to the element with the id; false when there is no such element.
        /// </summary>
        public bool ScrollToElement(string elementId)
        {
            return false;
        }
    }
}
