namespace LansaLin.Entities
{
    /// <summary>
    /// Base of the client entities that belong to a user.
    /// </summary>
    public class XHBaseEntity
    {
        public string UserId { get; set; }
    }
}
