namespace LansaLin.Models.Enum
{
    /// <summary>
    /// Turns a share access into the form the 3A server takes.
    /// </summary>
    public static class ShareUserAccessAdapter
    {
        /// <summary>
        /// The access as the 3A server's number, as text ("1": read, "2": read and write).
        /// </summary>
        public static string ToIntStringForAAA(ShareUserAccess access)
        {
            return ((int)access).ToString();
        }
    }
}
