using System.Collections.Generic;

namespace LansaLin.Entities.Matrix
{
    /// <summary>
    /// A video-wall decoder with its input channels; a split screen bound to the decoder plays on one
    /// of them.
    /// </summary>
    public class XHMatrixDecoder
    {
        public IList<XHDecoderInputChannel> InputChannels { get; set; }
    }
}
