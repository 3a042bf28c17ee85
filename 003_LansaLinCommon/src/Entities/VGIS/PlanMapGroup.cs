namespace LansaLin.Entities.VGIS
{
    /// <summary>
    /// A group of VGIS plan maps.
    /// </summary>
    public class PlanMapGroup
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
