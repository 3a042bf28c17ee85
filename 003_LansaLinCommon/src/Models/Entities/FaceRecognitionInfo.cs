namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A face recognition record.
    /// </summary>
    public class FaceRecognitionInfo
    {
        public string CameraId { get; set; }
        public string ImageUri { get; set; }
    }
}
