namespace LansaLin.Entities
{
    /// <summary>
    /// The colour state of a camera tile. The tiles name the type (by an alias) and use none of its
    /// values.
    /// </summary>
    public enum ColorCameraStatus
    {
    }
}
