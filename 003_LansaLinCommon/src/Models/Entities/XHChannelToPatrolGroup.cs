namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A camera of a patrol group as the 3A server stores it.
    /// </summary>
    public class XHChannelToPatrolGroup
    {
        public string Id { get; set; }
        public string PatrolGroupId { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public int PatrolNo { get; set; }
        public short SValidState { get; set; }
    }
}
