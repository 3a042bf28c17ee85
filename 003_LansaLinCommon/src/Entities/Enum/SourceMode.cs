namespace LansaLin.Entities.Enum
{
    /// <summary>
    /// Where a video-check plan takes its cameras from: the online tree, a local tree, or a camera list file.
    /// </summary>
    public enum SourceMode
    {
        在线,
        本地,
        选取采集件
    }
}
