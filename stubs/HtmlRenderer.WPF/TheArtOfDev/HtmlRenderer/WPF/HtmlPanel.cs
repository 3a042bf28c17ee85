// Stand-in for TheArtOfDev.HtmlRenderer.WPF.HtmlPanel (the HtmlRenderer.WPF package is not served
// here). No HTML renderer is rebuilt: the panel keeps the HTML text it is given, reports each new
// text as loaded, and finds elements by their id attribute in that text. It lays nothing out, so it
// never asks for stylesheets or images.
using System;
using System.Text.RegularExpressions;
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
        /// <summary>
        /// The HTML shown; each new value raises LoadComplete.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(HtmlPanel), new PropertyMetadata(null, OnTextChanged));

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
        /// Raised when a document has been laid out.
        /// </summary>
        public event RoutedEventHandler LoadComplete;

        /// <summary>
        /// The HTML shown.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Scrolls to the element with the id; false when there is no such element.
        /// </summary>
        public bool ScrollToElement(string elementId)
        {
            if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(elementId))
            {
                return false;
            }
            string id = Regex.Escape(elementId);
            return Regex.IsMatch(Text, "(?<![\\w-])id\\s*=\\s*(\"" + id + "\"|'" + id + "'|" + id + "(?=[\\s/>]))", RegexOptions.IgnoreCase);
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = (HtmlPanel)d;
            panel.LoadComplete?.Invoke(panel, new RoutedEventArgs());
        }
    }
}
