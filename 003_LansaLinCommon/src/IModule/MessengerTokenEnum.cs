namespace LansaLin.IModule
{
    /// <summary>
    /// The tokens of the messages sent between the client's parts.
    /// </summary>
    public enum MessengerTokenEnum
    {
        BalloonMessageToken,
        CurrentPageToken
    }
}
