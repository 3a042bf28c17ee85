using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using LansaLin.Commons;
using LansaLin.Entities.Enum;

namespace LansaLin.CommonControlLibrary.Converters
{
    /// <summary>
    /// Holds the view and module that the camera trees currently serve (the host sets them), and
    /// converts a view to true when it is one of the views named in the parameter.
    /// </summary>
    public class ChannelViewToBoolConverter : IValueConverter
    {
        /// <summary>
        /// The one instance that the trees and filters read.
        /// </summary>
        public static ChannelViewToBoolConverter Instance { get; } = new ChannelViewToBoolConverter();

        /// <summary>
        /// The view the camera trees currently serve.
        /// </summary>
        public ChannelViewType ChannelViewType { get; set; }

        /// <summary>
        /// The module currently shown.
        /// </summary>
        public ModulePluginType CurrentModuleType { get; set; }

        /// <summary>
        /// True when the bound view (or, for any other value, the current view) is one of the
        /// comma-separated view names of the parameter.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var view = value is ChannelViewType ? (ChannelViewType)value : ChannelViewType;
            return (parameter?.ToString() ?? "").Split(',').Any(p => p.Trim() == view.ToString());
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
