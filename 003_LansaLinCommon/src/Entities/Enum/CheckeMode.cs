namespace LansaLin.Entities.Enum
{
    /// <summary>
    /// How a video-check plan checks its cameras: all of them (mode 0) or a sample (any other mode).
    /// </summary>
    public enum CheckeMode
    {
        全部检查,
        抽样检查
    }
}
