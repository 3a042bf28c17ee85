using System;
using DevExpress.Mvvm;
using LansaLin.Commons;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    /// <summary>
    /// The patrol-group tree: a root node whose children are the current user's groups, loaded
    /// when the tree is made.
    /// </summary>
    public class PatrolGroupTreeViewModel : ViewModelBase
    {
        /// <summary>
        /// Makes the root and loads the groups (a failure is logged and leaves the tree empty).
        /// </summary>
        public PatrolGroupTreeViewModel()
        {
            PatrolTrees = new PatrolGroupViewModel();
            if (IsInDesignMode)
            {
                return;
            }
            try
            {
                PatrolTrees.LoadPatrols();
            }
            catch (Exception ex)
            {
                LogHelper.Logger.Error(ex);
            }
        }

        /// <summary>
        /// The root node.
        /// </summary>
        public PatrolGroupViewModel PatrolTrees { get; private set; }
    }
}
