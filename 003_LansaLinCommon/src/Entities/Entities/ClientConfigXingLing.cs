namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// The client's own and external address as the server sees them.
    /// </summary>
    public class ClientConfigXingLing
    {
        public string IP { get; set; }
        public string ExternalIp { get; set; }
    }
}
