namespace LansaLin.Entities
{
    /// <summary>
    /// A PTZ preset of a camera.
    /// </summary>
    public class Presethaspoint : XHBaseEntity
    {
        public string Id { get; set; }
        public string CameraId { get; set; }
        public int PresetNo { get; set; }
        public string PresetName { get; set; }

        /// <summary>
        /// CameraId, as the generic preset request names it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string CameraID
        {
            get { return CameraId; }
            set { CameraId = value; }
        }

        /// <summary>
        /// PresetNo as text.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Presetno
        {
            get { return PresetNo.ToString(); }
            set { PresetNo = int.Parse(value); }
        }

        /// <summary>
        /// PresetName, as the generic preset request names it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Presetname
        {
            get { return PresetName; }
            set { PresetName = value; }
        }
    }
}
