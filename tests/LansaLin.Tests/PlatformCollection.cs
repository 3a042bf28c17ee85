using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Tests against the platform stand-in share one server and run one at a time (app settings,
    /// session and ClientConfig are process-wide).
    /// </summary>
    [CollectionDefinition(Name)]
    public class PlatformCollection : ICollectionFixture<PlatformFixture>
    {
        /// <summary>
        /// The collection name.
        /// </summary>
        public const string Name = "Platform";
    }
}
