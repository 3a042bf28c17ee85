namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A point of interest node.
    /// </summary>
    public class PoiNote
    {
        public string ID { get; set; }
        public string NAME { get; set; }
        public string PID { get; set; }
    }
}
