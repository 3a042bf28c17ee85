namespace LansaLin.Entities.Matrix
{
    /// <summary>
    /// A camera that a running wall plan plays on a decoder input channel; Single "1" means the
    /// camera plays alone there, not in a carousel.
    /// </summary>
    public class PlanScreenInfo
    {
        public string Channel { get; set; }
        public string DecoderId { get; set; }
        public string CameraId { get; set; }
        public string Single { get; set; }
    }
}
