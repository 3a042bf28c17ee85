namespace LansaLin.Models.Entities
{
    /// <summary>
    /// The user block of UserAndOrgInfo.
    /// </summary>
    public class UserMapInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string OrgId { get; set; }
        public string OrgName { get; set; }
    }
}
