// Stand-in for the cruise plan of a PTZ camera as the camera and decoder SDK (the native
// XHNetSDK) keeps it on the device.
using System.Collections.Generic;
using System.Linq;

namespace XHNetSDK
{
    /// <summary>
    /// A camera's cruise plan: a week plan (type 0, seven days, Monday first) or a day plan (type 1, one day).
    /// </summary>
    public class SdkCruisePlan
    {
        /// <summary>
        /// 0: week plan; 1: day plan.
        /// </summary>
        public int PlanType { get; set; }

        /// <summary>
        /// Whether the camera runs the plan.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// The slices of each day; empty until a plan has been set.
        /// </summary>
        public List<List<SdkPlanSlice>> Days { get; set; } = new List<List<SdkPlanSlice>>();

        /// <summary>
        /// A copy of the plan down to its slices.
        /// </summary>
        public SdkCruisePlan Copy()
        {
            return new SdkCruisePlan
            {
                PlanType = PlanType,
                Enabled = Enabled,
                Days = Days.Select(d => d.Select(s => new SdkPlanSlice { StartSeconds = s.StartSeconds, EndSeconds = s.EndSeconds, TrackIndex = s.TrackIndex, CruiseType = s.CruiseType }).ToList()).ToList()
            };
        }
    }
}
