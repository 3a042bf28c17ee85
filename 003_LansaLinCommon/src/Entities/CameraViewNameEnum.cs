namespace LansaLin.Entities
{
    /// <summary>
    /// Which of a camera's names the trees show.
    /// </summary>
    public enum CameraViewNameEnum
    {
        ChannelName,
        Alias,
        ChannelCode
    }
}
