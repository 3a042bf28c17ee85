// Stand-in for DevExpress.Mvvm.POCO.ViewModelSource (DevExpress is not served here). No proxy type is
// generated: the project sets the POCO's properties before anything binds to them.
using System;

namespace DevExpress.Mvvm.POCO
{
    /// <summary>
    /// Creates POCO view models.
    /// </summary>
    public static class ViewModelSource
    {
        /// <summary>
        /// Returns the view model that the factory builds.
        /// </summary>
        public static T Create<T>(Func<T> constructor)
        {
            return constructor();
        }
    }
}
