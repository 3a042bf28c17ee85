using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.Converters
{
    /// <summary>
    /// 从字典集合中取出某一类（ConverterParameter 为类别）的字典项，供下拉框选择
    /// </summary>
    public class InfoDictionaryKindConverter : IValueConverter
    {
        /// <summary>
        /// value 为字典集合，parameter 为类别；返回该类别的字典项列表
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a dictionary collection, or a parameter that is not a string,
            // arrives as null. ToList hands the combo box a new list on each conversion.
            return INFODICTIONARY.FindDictionariesByKind(value as IEnumerable<INFODICTIONARY>, parameter as string).ToList();
        }

        /// <summary>
        /// 不支持反向转换
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is one-way only, so a TwoWay binding that pushes a selection back ends here and
            // throws.
            throw new NotSupportedException();
        }
    }
}
