namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// The online state of a user.
    /// </summary>
    public class XHOnlineUser
    {
        public string UserId { get; set; }
        public string LoginName { get; set; }
        public int OnlineCount { get; set; }
        public string LastLoginIp { get; set; }
        public string LastLoginTime { get; set; }
        public double LastOnlineSeconds { get; set; }
    }
}
