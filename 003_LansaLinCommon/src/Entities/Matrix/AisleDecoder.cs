namespace LansaLin.Entities.Matrix
{
    /// <summary>
    /// An output channel (aisle) of a video-wall decoder.
    /// </summary>
    public class AisleDecoder
    {
        public string DecoderAisleId { get; set; }
        public string DecoderId { get; set; }
        public string DecoderName { get; set; }

        /// <summary>
        /// The kind of output, as shown (e.g. HDMI or VGA).
        /// </summary>
        public string DecoderOutType { get; set; }
    }
}
