namespace LansaLin.Dal.Commons
{
    /// <summary>
    /// The page and server of a camera-tree folder request.
    /// </summary>
    public class ChannelGroupParameter
    {
        /// <summary>
        /// Page number, from 1.
        /// </summary>
        public int pageNo { get; set; }

        /// <summary>
        /// Rows per page.
        /// </summary>
        public int pageSize { get; set; }

        /// <summary>
        /// The tree address asked (a PririBexRequestUrl address).
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// The mobile-device type of the cameras wanted.
        /// </summary>
        public string mdevtype { get; set; }
    }
}
