namespace LansaLin.GB.Commons
{
    /// <summary>
    /// The PTZ operations; the views pass them as the numeric text of these values (e.g. "21" up).
    /// </summary>
    public enum PtzOperationType
    {
        Stop = 0,
        ZoomIn = 11,
        ZoomOut = 12,
        FocusForward = 13,
        FocusBack = 14,
        ApertureMax = 15,
        ApertureMin = 16,
        Up = 21,
        Down = 22,
        Left = 23,
        Right = 24,
        UpLeft = 25,
        DownLeft = 26,
        UpRight = 27,
        DownRight = 28,
        Light = 31,
        Wiper = 32,
        Lock = 41,
        Unlock = 42
    }
}
