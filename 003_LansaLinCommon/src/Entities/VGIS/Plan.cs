namespace LansaLin.Entities.VGIS
{
    /// <summary>
    /// A VGIS plan.
    /// </summary>
    public class Plan
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
