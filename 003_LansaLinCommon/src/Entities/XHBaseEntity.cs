namespace LansaLin.Entities
{
    /// <summary>
    /// Base of the client entities that belong to a user.
    /// </summary>
    public class XHBaseEntity
    {
        public string UserId { get; set; }

        /// <summary>
        /// The number of the table a generic request works on.
        /// </summary>
        public string TableId { get; set; }

        /// <summary>
        /// What a generic request does with the entity (e.g. "getbyid").
        /// </summary>
        public string Action { get; set; }
    }
}
