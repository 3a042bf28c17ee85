// Stand-in for the state of one video wall as the camera and decoder SDK (the native XHNetSDK)
// keeps it on the decoders: its lock, the plan it runs and the cameras its decoders play.
using System.Collections.Generic;

namespace XHNetSDK
{
    /// <summary>
    /// One wall's state, created free on the wall's first use.
    /// </summary>
    public class SdkWall
    {
        /// <summary>
        /// The client that holds the wall's lock; null when it is free.
        /// </summary>
        public string LockHolder { get; set; }

        /// <summary>
        /// The plan the wall runs; null when it runs none.
        /// </summary>
        public string PlanId { get; set; }

        /// <summary>
        /// The cameras on decoder input channels for the running plan: its own and those put there alone.
        /// </summary>
        public List<SdkWallChannel> Channels { get; } = new List<SdkWallChannel>();
    }
}
