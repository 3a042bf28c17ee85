using System.Windows;
using System.Windows.Controls;
using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.Styles
{
    /// <summary>
    /// Chooses HighlightStyle when a named property of the row, converted to a string, equals
    /// PropertyValueToHighlight.
    /// </summary>
    public class SingleCriteriaHighlightStyleSelector : StyleSelector
    {
        public Style DefaultStyle { get; set; }
        public Style HighlightStyle { get; set; }
        public string PropertyToEvaluate { get; set; }
        public string PropertyValueToHighlight { get; set; }
        public override Style SelectStyle(object item, DependencyObject container)
        {
            // Each item must be a Channelinfo and the property must exist; otherwise an
            // exception is thrown. A null value is compared as null.
            Channelinfo sc = (Channelinfo)item;
            if (sc.GetType().GetProperty(this.PropertyToEvaluate).GetValue(sc, null)?.ToString() == this.PropertyValueToHighlight)
            {
                return this.HighlightStyle;
            }
            return this.DefaultStyle;
        }
    }
}
