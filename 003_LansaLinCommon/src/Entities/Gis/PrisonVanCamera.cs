namespace LansaLin.Entities.Gis
{
    /// <summary>
    /// A camera of a prison van: its code (Id), its camera id and its map position.
    /// </summary>
    public class PrisonVanCamera
    {
        public string Id { get; set; }
        public string Cameraid { get; set; }
        public double Px { get; set; }
        public double Py { get; set; }
    }
}
