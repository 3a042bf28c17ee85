namespace LansaLin.Entities
{
    /// <summary>
    /// The device kinds a camera can have that the client treats apart (0: any other device).
    /// </summary>
    public enum DevType
    {
        /// <summary>
        /// An AI camera, which has its own operating modes.
        /// </summary>
        AiCam = 1
    }
}
