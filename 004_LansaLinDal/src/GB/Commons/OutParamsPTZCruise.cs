namespace LansaLin.GB.Commons
{
    /// <summary>
    /// The outcome of a cruise-track call (XHPtzControlDal.XHPtzSetCruise), as the views report it.
    /// </summary>
    public struct OutParamsPTZCruise
    {
        /// <summary>
        /// 0, or the SDK's error code.
        /// </summary>
        public int nResult;

        /// <summary>
        /// The user who holds the camera's PTZ, when the call was refused for him.
        /// </summary>
        public string sUserId;

        /// <summary>
        /// The camera.
        /// </summary>
        public string sReserve1;
    }
}
