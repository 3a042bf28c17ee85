using System.Windows;
using System.Windows.Controls;
using LansaLin.CommonControlLibrary.Common;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// HtmlControlView.xaml 的交互逻辑
    /// </summary>
    public partial class HtmlControlView : UserControl
    {
        /// <summary>
        /// Registered with no metadata, so the default is null and a change triggers no callback in
        /// this class; the XAML binds htmlPannel.Text to it.
        /// </summary>
        public static readonly DependencyProperty HtmlContentProperty =
           DependencyProperty.Register(
               "HtmlContent", typeof(string), typeof(HtmlControlView));

        public string HtmlContent
        {
            get { return (string)GetValue(HtmlContentProperty); }
            set { SetValue(HtmlContentProperty, value); }
        }

        public HtmlControlView()
        {
            InitializeComponent();
            this.htmlPannel.StylesheetLoad += HtmlRenderingHelper.OnStylesheetLoad;
            this.htmlPannel.ImageLoad += HtmlRenderingHelper.OnImageLoad;
            // Scrolling waits for LoadComplete because the target element exists only once the
            // HTML has been parsed and laid out.
            this.htmlPannel.LoadComplete += hi;
            // The label loads its images before it is shown, not after it first appears.
            this.htmlToolTipLabel.AvoidImagesLateLoading = true;
            this.htmlToolTipLabel.StylesheetLoad += HtmlRenderingHelper.OnStylesheetLoad;
            this.htmlToolTipLabel.ImageLoad += HtmlRenderingHelper.OnImageLoad;
        }

        private void hi(object sender, RoutedEventArgs args)
        {
            // Runs after every load, so each new content jumps to the element with id "C4".
            this.htmlPannel.ScrollToElement("C4");
        }
    }
}
