namespace LansaLin.Entities.Enum
{
    /// <summary>
    /// How far the cameras under a tree node are loaded (the Chinese names are those of the video-check tree).
    /// </summary>
    public enum LoadCameraState
    {
        Initial,
        Loading,
        Finish,
        未加载 = Initial,
        加载中 = Loading,
        加载完毕 = Finish
    }
}
