namespace LansaLin.Entities.VGIS
{
    /// <summary>
    /// The pan and tilt of a camera.
    /// </summary>
    public class CameraPTInfo
    {
        public string CameraId { get; set; }
        public double Pan { get; set; }
        public double Tilt { get; set; }
    }
}
