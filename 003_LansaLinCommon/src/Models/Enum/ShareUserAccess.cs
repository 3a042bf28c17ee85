namespace LansaLin.Models.Enum
{
    /// <summary>
    /// The access a user is given to a shared theme.
    /// </summary>
    public enum ShareUserAccess
    {
        Read = 1,
        ReadAndWrite = 2
    }
}
