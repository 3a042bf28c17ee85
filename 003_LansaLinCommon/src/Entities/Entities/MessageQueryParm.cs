namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// The filter of a message list query.
    /// </summary>
    public class MessageQueryParm
    {
        public string Content { get; set; }
        public string Topic { get; set; }
        public string MessageType { get; set; }
        public string ReadFlag { get; set; }
    }
}
