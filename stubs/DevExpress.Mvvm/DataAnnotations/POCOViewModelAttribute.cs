// Stand-in for DevExpress.Mvvm.DataAnnotations.POCOViewModelAttribute (DevExpress is not served here).
using System;

namespace DevExpress.Mvvm.DataAnnotations
{
    /// <summary>
    /// Marks a class as a POCO view model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class POCOViewModelAttribute : Attribute
    {
    }
}
