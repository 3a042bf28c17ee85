namespace LansaLin.Dal.Commons
{
    /// <summary>
    /// Switches of the running client that the host sets.
    /// </summary>
    public static class BusinessParam
    {
        /// <summary>
        /// True while the XinLing platform is reachable.
        /// </summary>
        public static bool IsXinLingOnline { get; set; }
    }
}
