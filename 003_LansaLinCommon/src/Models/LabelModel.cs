namespace LansaLin.Models
{
    /// <summary>
    /// A camera label.
    /// </summary>
    public class LabelModel
    {
        public string Id { get; set; }
        public string Pid { get; set; }
        public string Name { get; set; }
    }
}
