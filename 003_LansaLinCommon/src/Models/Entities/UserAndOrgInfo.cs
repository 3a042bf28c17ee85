namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A user together with his organisation.
    /// </summary>
    public class UserAndOrgInfo
    {
        public UserMapInfo UserMap { get; set; }
    }
}
