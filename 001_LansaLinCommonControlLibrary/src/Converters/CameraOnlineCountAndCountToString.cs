/*
 * Turns two bound numbers into ratio text such as "(3/10)" for display. The conversion runs one
 * way only, and ConvertBack throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace LansaLin.CommonControlLibrary.Converters
{
    public class CameraOnlineCountAndCountToString : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // If there are fewer than two values, or either of the first two is still unset during
            // binding, the result is null so the target shows nothing.
            if (values.Length <= 1 ||
               DependencyProperty.UnsetValue == values[0] ||
               DependencyProperty.UnsetValue == values[1])
            {
                return null;
            }

            long value = System.Convert.ToInt64(values[0]);
            long countValue = System.Convert.ToInt64(values[1]);
            // A zero second value gives null instead of text. So 3 and 0 show nothing, while 3 and
            // 10 show "(3/10)".
            if (countValue == 0)
            {
                return null;
            }

            return string.Format("({0}/{1})", value, countValue);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
