namespace LansaLin.GB.Commons
{
    /// <summary>
    /// The SDK codes that the PTZ views tell apart: the outcomes of the PTZ lock and the network
    /// time-out.
    /// </summary>
    public enum XHErrorCode
    {
        /// <summary>
        /// The request to the device timed out.
        /// </summary>
        GBE_31_NETWORK_SDK_E_ZINF_TIME_OUT = 3101,

        /// <summary>
        /// The PTZ lock was taken (by the user reported with it).
        /// </summary>
        GBE_32_LO_SUCCESS = 3200,

        /// <summary>
        /// Another user steers the camera.
        /// </summary>
        GBE_32_LO_REMOTEUSERINUSE = 3201,

        /// <summary>
        /// A user of higher rank on this side steers the camera.
        /// </summary>
        GBE_32_LO_LOCALHONERINUSE = 3202,

        /// <summary>
        /// Another user broke off this user's steering.
        /// </summary>
        GBE_32_LO_STOP_BY_REMOTEUSER = 3203,

        /// <summary>
        /// Another user has locked the PTZ.
        /// </summary>
        GBE_32_LO_LOCK = 3204,

        /// <summary>
        /// The PTZ lock timed out.
        /// </summary>
        GBE_32_LO_LOCAKTIMEROUT = 3205,

        /// <summary>
        /// The PTZ service failed.
        /// </summary>
        GBE_32_LO_SERVER_ERROR = 3206
    }
}
