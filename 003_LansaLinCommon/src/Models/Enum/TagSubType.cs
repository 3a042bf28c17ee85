namespace LansaLin.Models.Enum
{
    /// <summary>
    /// What a map tag marks.
    /// </summary>
    public enum TagSubType
    {
        Camera,
        Road,
        Building
    }
}
