namespace LansaLin.Entities
{
    /// <summary>
    /// A camera of a video-wall plan being edited: whether it is still free to be put on a split
    /// screen (Enable), and the user editing the plan.
    /// </summary>
    public class ChannelinfoExtend : Channelinfo
    {
        public bool Enable { get; set; }
        public string UserId { get; set; }
    }
}
