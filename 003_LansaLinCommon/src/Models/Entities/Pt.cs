namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A PTZ position: horizontal k, vertical h, zoom z.
    /// </summary>
    public class Pt
    {
        public double k { get; set; }
        public double h { get; set; }
        public double z { get; set; }
    }
}
