using System.Collections.Generic;
using LansaLin.Entities.Matrix;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A video wall (screen) with its decoders.
    /// </summary>
    public class XHScreenInfo
    {
        public string Id { get; set; }
        public string DeviceName { get; set; }
        public string DeviceCode { get; set; }
        public string Authority { get; set; }
        public int ScreenNumX { get; set; }
        public int ScreenNumY { get; set; }
        /// <summary>
        /// 1 when the user may edit the wall's plans, 0 otherwise.
        /// </summary>
        public int isEdit { get; set; }

        /// <summary>
        /// The decoders' output channels of the wall.
        /// </summary>
        public IEnumerable<AisleDecoder> Info { get; set; }

        /// <summary>
        /// The decoders of the wall with their input channels.
        /// </summary>
        public IEnumerable<XHMatrixDecoder> decoderInfo { get; set; }
    }
}
