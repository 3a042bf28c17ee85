using System.Runtime.InteropServices;

namespace LansaLin.GB.Commons
{
    /// <summary>
    /// One point of an XH_CRUISE_TRACK, in the SDK's layout; an unused point has preset 0.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct XH_CRUISE_POINT
    {
        /// <summary>
        /// The preset the camera goes to.
        /// </summary>
        public uint nPresetIndex;

        /// <summary>
        /// The speed it moves with.
        /// </summary>
        public uint nSpeed;

        /// <summary>
        /// The seconds it stays.
        /// </summary>
        public uint nDwellTime;
    }
}
