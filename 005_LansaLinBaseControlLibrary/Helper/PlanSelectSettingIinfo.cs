using System.Collections.Generic;
using LansaLin.Entities;

namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// State of the plan-setting dialog that its device tree reads while it loads.
    /// </summary>
    public static class PlanSelectSettingIinfo
    {
        /// <summary>
        /// The search text; cameras whose name contains it are highlighted.
        /// </summary>
        public static string QueryText { get; set; }

        /// <summary>
        /// The cameras already chosen for the plan; the tree shows them disabled.
        /// </summary>
        public static IEnumerable<ChannelinfoExtend> channelinfoExtends { get; set; }
    }
}
