namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A vehicle recognition record.
    /// </summary>
    public class VehicleRecognitionInfo
    {
        public long ID { get; set; }
        public string CameraId { get; set; }
        public string ImageUri { get; set; }
    }
}
