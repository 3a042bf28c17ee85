// Stand-in for AdvancedCCI.ImageView (the picture-annotation library is not available here).
using System.Windows.Controls;

namespace AdvancedCCI
{
    /// <summary>
    /// Shows a picture with its annotation surface.
    /// </summary>
    public class ImageView : ContentControl
    {
        /// <summary>
        /// Puts the annotation surface in the view.
        /// </summary>
        public ImageView()
        {
            imageBox = new MainCCIPanel();
            Content = imageBox;
        }

        /// <summary>
        /// The annotation surface.
        /// </summary>
        public MainCCIPanel imageBox { get; }
    }
}
