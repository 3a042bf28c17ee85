// Stand-in for the platform's servers (3A and the servers ClientConfig points at): an endpoint.
namespace PlatformServer
{
    /// <summary>
    /// Answers one request; runs with the store locked.
    /// </summary>
    public delegate Reply Handler(Request request);
}
