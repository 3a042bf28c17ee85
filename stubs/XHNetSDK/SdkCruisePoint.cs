// Stand-in for a point of a PTZ cruise track as the camera and decoder SDK (the native
// XHNetSDK) keeps it on the device.
namespace XHNetSDK
{
    /// <summary>
    /// One point of a cruise track: the preset the camera goes to, how long it stays, how fast it moves.
    /// </summary>
    public class SdkCruisePoint
    {
        /// <summary>
        /// The preset number.
        /// </summary>
        public int PresetNo { get; set; }

        /// <summary>
        /// The dwell time in seconds.
        /// </summary>
        public int DwellTime { get; set; }

        /// <summary>
        /// The speed the camera moves to the preset with.
        /// </summary>
        public int Speed { get; set; }
    }
}
