namespace LansaLin.Entities.Matrix
{
    /// <summary>
    /// An input channel of a video-wall decoder (Deviceid: the decoder).
    /// </summary>
    public class XHDecoderInputChannel
    {
        public string Id { get; set; }
        public string Deviceid { get; set; }
    }
}
