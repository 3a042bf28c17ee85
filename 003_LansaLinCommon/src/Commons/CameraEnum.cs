namespace LansaLin.Commons
{
    /// <summary>
    /// The kinds and states of the nodes of the camera trees.
    /// </summary>
    public enum CameraEnum
    {
        Directory
    }
}
