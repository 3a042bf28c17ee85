// Stand-in for the error codes of the camera and decoder SDK (the native XHNetSDK) that
// LansaLin.GB calls: the codes its functions return besides 0 (success).
namespace XHNetSDK
{
    /// <summary>
    /// The codes the SDK functions return; 0 is success.
    /// </summary>
    public static class XHNetSdkError
    {
        /// <summary>
        /// Success.
        /// </summary>
        public const int Ok = 0;

        /// <summary>
        /// An id is empty, or a number, command or time is out of range.
        /// </summary>
        public const int InvalidParam = 101;

        /// <summary>
        /// The camera has no preset with that number.
        /// </summary>
        public const int PresetNotFound = 201;

        /// <summary>
        /// The camera has no cruise track with that index.
        /// </summary>
        public const int TrackNotFound = 202;

        /// <summary>
        /// The track has no point with that number.
        /// </summary>
        public const int PointNotFound = 203;

        /// <summary>
        /// The track already holds the most points a track can hold.
        /// </summary>
        public const int TrackFull = 204;

        /// <summary>
        /// Another client holds the wall's lock.
        /// </summary>
        public const int WallLockedByOther = 301;

        /// <summary>
        /// The caller does not hold the wall's lock.
        /// </summary>
        public const int WallNotLocked = 302;

        /// <summary>
        /// The plan does not run on the wall.
        /// </summary>
        public const int PlanNotRunning = 303;

        /// <summary>
        /// No camera of the plan plays on that decoder input channel of the wall.
        /// </summary>
        public const int ChannelNotFound = 304;
    }
}
