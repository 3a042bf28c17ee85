/*
 * Holds a traffic-police organisation as plain settable properties, with Id and OrgId kept as
 * separate fields.
 */
namespace LansaLin.Entities.TrafficPolice
{
    /// <summary>
    /// A traffic-police organisation.
    /// </summary>
    public class OrganizationInfo
    {
        public string Id { get; set; }
        public string OrgId { get; set; }
        public string OrgName { get; set; }
        public int Sqenceno { get; set; }
    }
}
