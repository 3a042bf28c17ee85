// Stand-in for the platform's servers (3A and the servers ClientConfig points at): one area's endpoints.
namespace PlatformServer
{
    /// <summary>
    /// One area's endpoints (a file under Handlers/); found by reflection when the server starts.
    /// </summary>
    public interface IHandlerSet
    {
        /// <summary>
        /// Adds the area's paths to the router.
        /// </summary>
        void Register(Router router, Store store);
    }
}
