namespace LansaLin.Entities
{
    /// <summary>
    /// The states of a camera, in the order of the platform's status codes (Channelinfo.CameraStatus,
    /// Icon_CameraStatus): 0 OFF, 1 ON, and so on.
    /// </summary>
    public enum CameraStatus
    {
        OFF,
        ON,
        OutOfLine,
        Fault,
        Normal,
        Online,
        OnlineRec,
        Forbidden,
        Other
    }
}
