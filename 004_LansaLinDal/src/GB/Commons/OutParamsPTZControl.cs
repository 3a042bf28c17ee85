namespace LansaLin.GB.Commons
{
    /// <summary>
    /// The outcome of a PTZ move or lock, as the views report it.
    /// </summary>
    public struct OutParamsPTZControl
    {
        /// <summary>
        /// 0, or the SDK's error code (an XHErrorCode for the PTZ lock).
        /// </summary>
        public int nResult;

        /// <summary>
        /// The user who holds the camera's PTZ.
        /// </summary>
        public string sUserId;

        /// <summary>
        /// The camera.
        /// </summary>
        public string nReserve1;
    }
}
