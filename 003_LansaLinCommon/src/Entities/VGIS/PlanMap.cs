namespace LansaLin.Entities.VGIS
{
    /// <summary>
    /// A map of a VGIS plan.
    /// </summary>
    public class PlanMap
    {
        public string Id { get; set; }
        public string PlanId { get; set; }
        public string Name { get; set; }
    }
}
