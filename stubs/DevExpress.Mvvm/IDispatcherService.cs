// Stand-in for DevExpress.Mvvm.IDispatcherService (DevExpress is not served here). The project only
// asks for it with GetService and calls none of its members.
namespace DevExpress.Mvvm
{
    /// <summary>
    /// A service that runs work on the view's thread.
    /// </summary>
    public interface IDispatcherService
    {
    }
}
