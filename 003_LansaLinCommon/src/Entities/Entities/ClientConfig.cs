/*
 * Holds the addresses and account of the servers the client talks to, in one mutable object that
 * the whole process reaches through Instance. Ports are kept as strings, so callers must parse
 * them, and an unset one is null.
 */
namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// The client configuration that the 3A server hands out after login; Instance holds the current one.
    /// </summary>
    public class ClientConfig
    {
        /// <summary>
        /// Starts as an empty object rather than null, so code that reads it before any config
        /// arrives gets null strings and false instead of a null reference. Assigning a new object
        /// replaces it for every reader at once.
        /// </summary>
        public static ClientConfig Instance { get; set; } = new ClientConfig();
        public bool IsPoliceNetwork { get; set; }
        public string VideoInfoIp { get; set; }
        public string VideoInfoPort { get; set; }
        public string IFaaSIp { get; set; }
        public string IFaaSPort { get; set; }
        public string IFaaSUser { get; set; }
        public string IFaaSPassword { get; set; }
        public string MapServerIp { get; set; }
        public string MapServerPort { get; set; }
        public string FaceServerIp { get; set; }
        public string FaceServerPort { get; set; }
        public string GateKeeperIp { get; set; }
        public string GateKeeperPort { get; set; }
        public string Server_34_Ip { get; set; }
        public string Server_34_Port { get; set; }
        public string Server_34_Url { get; set; }
        public string Server_37_Ip { get; set; }
        public string Server_37_Port { get; set; }
        public string Server_39_Ip { get; set; }
        public string Server_39_Port { get; set; }
        public string Server_41_Ip { get; set; }
        public string Server_41_Port { get; set; }
        public string Server_43_Ip { get; set; }
        public string Server_43_Port { get; set; }
        public string Server_53_Ip { get; set; }
        public string Server_53_Port { get; set; }
    }
}
