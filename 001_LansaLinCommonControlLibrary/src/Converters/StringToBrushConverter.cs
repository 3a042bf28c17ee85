using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace LansaLin.CommonControlLibrary.Converters
{
    /// <summary>
    /// Converts a colour text ("#AARRGGBB", "#RRGGBB" or a colour name) to a frozen brush.
    /// </summary>
    public class StringToBrushConverter : IValueConverter
    {
        /// <summary>
        /// The brush of the colour text; null for an empty value. A text that is no colour throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(text));
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// One-way only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
