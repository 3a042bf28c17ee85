using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LansaLin.CommonControlLibrary.Common
{
    /// <summary>
    /// Hands a multi-select list box's selection to a view model: bind
    /// <c>SelectedItemsHelper.SelectedItems</c> to a <c>List&lt;object&gt;</c> property; each
    /// selection change writes a new list of the selected items back.
    /// </summary>
    public static class SelectedItemsHelper
    {
        /// <summary>
        /// The default value, so that binding any value (null too) counts as a change and hooks the list box.
        /// </summary>
        private static readonly List<object> Unbound = new List<object>();

        /// <summary>
        /// Identifies the SelectedItems attached property (two-way by default).
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.RegisterAttached(
            "SelectedItems", typeof(List<object>), typeof(SelectedItemsHelper),
            new FrameworkPropertyMetadata(Unbound, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemsChanged));

        /// <summary>
        /// Gets the items selected in the list box.
        /// </summary>
        public static List<object> GetSelectedItems(ListBox listBox)
        {
            return (List<object>)listBox.GetValue(SelectedItemsProperty);
        }

        /// <summary>
        /// Sets the selected-items list (the binding does this).
        /// </summary>
        public static void SetSelectedItems(ListBox listBox, List<object> value)
        {
            listBox.SetValue(SelectedItemsProperty, value);
        }

        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ListBox listBox = d as ListBox;
            if (listBox != null)
            {
                listBox.SelectionChanged -= ListBox_SelectionChanged;
                listBox.SelectionChanged += ListBox_SelectionChanged;
            }
        }

        private static void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            SetSelectedItems(listBox, listBox.SelectedItems.Cast<object>().ToList());
        }
    }
}
