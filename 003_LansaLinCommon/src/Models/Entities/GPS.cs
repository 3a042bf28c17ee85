namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A GPS position.
    /// </summary>
    public class GPS
    {
        public double Lng { get; set; }
        public double Lat { get; set; }
    }
}
