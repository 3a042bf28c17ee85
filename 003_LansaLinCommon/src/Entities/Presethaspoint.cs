namespace LansaLin.Entities
{
    /// <summary>
    /// A PTZ preset of a camera.
    /// </summary>
    public class Presethaspoint
    {
        public string Id { get; set; }
        public string CameraId { get; set; }
        public int PresetNo { get; set; }
        public string PresetName { get; set; }
    }
}
