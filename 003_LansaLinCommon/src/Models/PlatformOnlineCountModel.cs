namespace LansaLin.Models
{
    /// <summary>
    /// The online and total camera counts of a platform; msg is "success" when the count is valid.
    /// </summary>
    public class PlatformOnlineCountModel
    {
        public string msg { get; set; }
        public int count { get; set; }
        public int onlineCount { get; set; }
    }
}
