// Stand-in for a camera that plays on a decoder input channel of a video wall, as the camera and
// decoder SDK (the native XHNetSDK) reports it in a wall's status.
namespace XHNetSDK
{
    /// <summary>
    /// A camera on a decoder input channel of a wall, for the plan the wall runs.
    /// </summary>
    public class SdkWallChannel
    {
        /// <summary>
        /// The decoder input channel.
        /// </summary>
        public string DecoderInChannel { get; set; }

        /// <summary>
        /// The decoder the input channel is on.
        /// </summary>
        public string DecoderId { get; set; }

        /// <summary>
        /// The camera.
        /// </summary>
        public string CameraId { get; set; }

        /// <summary>
        /// True for a camera put there alone by hand, false for one the plan plays.
        /// </summary>
        public bool Single { get; set; }
    }
}
