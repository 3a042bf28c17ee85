using System;
using System.Globalization;
using System.Windows.Data;
using LansaLin.CommonControlLibrary.ViewModels;

namespace ControlsExample
{
    /// <summary>
    /// The TV-wall plan tree keeps its nodes in one flat list (walls, their plans, each plan's
    /// cameras) linked by ParentId; this gives a node's children as a live view of that list.
    /// </summary>
    public class PlanTreeChildrenConverter : IValueConverter
    {
        /// <summary>
        /// The children of a node (the walls, whose ParentId is empty, for null).
        /// </summary>
        public static ListCollectionView ChildrenOf(MatrixPlanTreeViewModel tree, MatrixPlanTreeModel node)
        {
            string parentId = node?.Id ?? "";
            return new ListCollectionView(tree.PlanTreeItems)
            {
                Filter = item => ((((MatrixPlanTreeModel)item).ParentId) ?? "") == parentId
            };
        }

        /// <summary>
        /// The children of the node, from the tree view model made last.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ChildrenOf(MatrixPlanTreeViewModel.Instance, value as MatrixPlanTreeModel);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
