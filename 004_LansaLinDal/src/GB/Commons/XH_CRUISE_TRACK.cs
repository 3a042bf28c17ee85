using System.Runtime.InteropServices;
using XHNetSDK;

namespace LansaLin.GB.Commons
{
    /// <summary>
    /// A cruise track in the SDK's layout, as XHPtzControlDal.XHGetPtzCruiseList writes it into the
    /// caller's buffer (read back with Marshal.PtrToStructure).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct XH_CRUISE_TRACK
    {
        /// <summary>
        /// The track index (1 to 4).
        /// </summary>
        public uint nCruiseIndex;

        /// <summary>
        /// The track name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = XHNetSdk.MaxTrackName + 1)]
        public string cTrackName;

        /// <summary>
        /// The number of points used.
        /// </summary>
        public uint nTrackPointNum;

        /// <summary>
        /// The points, the used ones first.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = XHNetSdk.MaxTrackPoints)]
        public XH_CRUISE_POINT[] stTrackPoint;
    }
}
