// Stand-in for a PTZ cruise track as the camera and decoder SDK (the native XHNetSDK) keeps it
// on the device and hands it out in its track list.
using System.Collections.Generic;
using System.Linq;

namespace XHNetSDK
{
    /// <summary>
    /// A cruise track of a camera: its index (1 to MaxTracks), its name and its points in order.
    /// </summary>
    public class SdkCruiseTrack
    {
        /// <summary>
        /// The track index.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// The track name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The points, point 1 first.
        /// </summary>
        public List<SdkCruisePoint> Points { get; set; } = new List<SdkCruisePoint>();

        /// <summary>
        /// A copy of the track and its points, so that the device's own track stays as it is.
        /// </summary>
        public SdkCruiseTrack Copy()
        {
            return new SdkCruiseTrack
            {
                Index = Index,
                Name = Name,
                Points = Points.Select(p => new SdkCruisePoint { PresetNo = p.PresetNo, DwellTime = p.DwellTime, Speed = p.Speed }).ToList()
            };
        }
    }
}
