// Stand-in for a time slice of a cruise plan as the camera and decoder SDK (the native
// XHNetSDK) keeps it on the device.
namespace XHNetSDK
{
    /// <summary>
    /// One slice of a day of a cruise plan: the track that runs from StartSeconds to EndSeconds of the day.
    /// </summary>
    public class SdkPlanSlice
    {
        /// <summary>
        /// The start, in seconds after midnight.
        /// </summary>
        public int StartSeconds { get; set; }

        /// <summary>
        /// The end, in seconds after midnight.
        /// </summary>
        public int EndSeconds { get; set; }

        /// <summary>
        /// The index of the track that runs.
        /// </summary>
        public int TrackIndex { get; set; }

        /// <summary>
        /// The kind of cruise (0: a cruise track).
        /// </summary>
        public int CruiseType { get; set; }
    }
}
