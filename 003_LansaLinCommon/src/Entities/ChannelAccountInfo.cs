namespace LansaLin.Entities
{
    /// <summary>
    /// The account state of a camera.
    /// </summary>
    public class ChannelAccountInfo
    {
        public string Id { get; set; }
        public bool? CameraStatus { get; set; }
    }
}
