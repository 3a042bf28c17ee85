// Stand-in for the state of one PTZ camera as the camera and decoder SDK (the native XHNetSDK)
// keeps it on the device: presets, cruise tracks and plan, guard position and AI mode.
using System.Collections.Generic;

namespace XHNetSDK
{
    /// <summary>
    /// One camera's PTZ state, created empty on the camera's first use.
    /// </summary>
    public class SdkCamera
    {
        /// <summary>
        /// The presets by number, with their names.
        /// </summary>
        public SortedDictionary<int, string> Presets { get; } = new SortedDictionary<int, string>();

        /// <summary>
        /// The cruise tracks, by index.
        /// </summary>
        public List<SdkCruiseTrack> Tracks { get; } = new List<SdkCruiseTrack>();

        /// <summary>
        /// The guard position's preset; 0 when none is set.
        /// </summary>
        public int GuardPreset { get; set; }

        /// <summary>
        /// Whether the camera goes back to the guard position when idle.
        /// </summary>
        public bool GuardEnabled { get; set; }

        /// <summary>
        /// The idle seconds before the camera goes back to the guard position.
        /// </summary>
        public int GuardWaitTime { get; set; }

        /// <summary>
        /// The cruise plan.
        /// </summary>
        public SdkCruisePlan Plan { get; set; } = new SdkCruisePlan();

        /// <summary>
        /// The AI camera's capture mode.
        /// </summary>
        public string AiMode { get; set; } = "facesnap";

        /// <summary>
        /// Whether the AI capture is switched on.
        /// </summary>
        public bool AiEnabled { get; set; }
    }
}
