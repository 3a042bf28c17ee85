namespace LansaLin.Commons.HotKey
{
    /// <summary>
    /// The PTZ actions that have a keyboard shortcut.
    /// </summary>
    public enum EHotKeySetting
    {
        up,
        down,
        left,
        right,
        stop,
        leftup,
        leftdown,
        rightup,
        rightdwon,
        zoomin,
        zoomout,
        RealPTZControlStop
    }
}
