namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// A message of the user's message list.
    /// </summary>
    public class MessageData
    {
        public string messageId { get; set; }
        public string Topic { get; set; }
        public string Content { get; set; }
        public string MessageType { get; set; }
        public string ReadFlag { get; set; }
        public string CreateTime { get; set; }
    }
}
