namespace LansaLin.Entities
{
    /// <summary>
    /// Where and how large the user's watermark is drawn on a video.
    /// </summary>
    public class Userwatermark
    {
        public decimal CoordinateX { get; set; }
        public decimal Constantx { get; set; }
        public decimal CoordinateY { get; set; }
        public decimal Constanty { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public int AlignType { get; set; }
    }
}
