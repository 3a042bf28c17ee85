// Stand-in for DevExpress.Mvvm.POCO's view-model extension methods (DevExpress is not served here).
namespace DevExpress.Mvvm.POCO
{
    /// <summary>
    /// Extension methods for any view model.
    /// </summary>
    public static class POCOViewModelExtensions
    {
        /// <summary>
        /// Same as ViewModelBase.IsInDesignMode.
        /// </summary>
        public static bool IsInDesignMode(this object viewModel)
        {
            return ViewModelBase.IsInDesignMode;
        }
    }
}
