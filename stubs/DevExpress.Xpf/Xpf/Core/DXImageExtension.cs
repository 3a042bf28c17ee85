// Stand-in for DevExpress.Xpf.Core's DXImage markup extension (DevExpress is not served here). The
// vendor's image set is not available, so each name gets a drawn 16x16 glyph: a tile with the
// name's first letter.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.Core
{
    /// <summary>
    /// Supplies a bitmap for an image name such as Save_16x16.png.
    /// </summary>
    [MarkupExtensionReturnType(typeof(ImageSource))]
    public class DXImageExtension : MarkupExtension
    {
        /// <summary>
        /// The image name.
        /// </summary>
        public string Image { get; set; }

        /// <inheritdoc/>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            string name = string.IsNullOrEmpty(Image) ? "?" : Image.Substring(0, 1).ToUpperInvariant();
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawRoundedRectangle(Brushes.SteelBlue, null, new Rect(0, 0, 16, 16), 3, 3);
                FormattedText text = new FormattedText(name, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                    new Typeface("Segoe UI"), 11, Brushes.White, 1.0);
                context.DrawText(text, new Point((16 - text.Width) / 2, (16 - text.Height) / 2));
            }
            RenderTargetBitmap bitmap = new RenderTargetBitmap(16, 16, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            bitmap.Freeze();
            return bitmap;
        }
    }
}
