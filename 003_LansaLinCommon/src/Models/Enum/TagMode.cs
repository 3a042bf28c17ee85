namespace LansaLin.Models.Enum
{
    /// <summary>
    /// How the PTZ is steered to a tag: by its GPS or by its PTZ coordinates.
    /// </summary>
    public enum TagMode
    {
        GPS,
        PTZ
    }
}
