namespace LansaLin.Entities
{
    /// <summary>
    /// The states of a camera as the platform's status codes (Channelinfo.CameraStatus,
    /// Icon_CameraStatus): 0 offline, 1 online. Each view reads its own names, so the offline names
    /// share 0 and the online names share 1; the others have codes of their own.
    /// </summary>
    public enum CameraStatus
    {
        OFF = 0,
        ON = 1,
        OutOfLine = 0,
        Fault = 3,
        Normal = 1,
        Online = 1,
        OnlineRec = 2,
        Forbidden = 4,
        Other = 5
    }
}
