using System.Collections.Generic;
using LansaLin.Entities.Matrix;

namespace LansaLin.Models.Commons
{
    /// <summary>
    /// Whether a wall plan runs (IsExecute 1) on a wall (ScreenId), and what it plays there.
    /// </summary>
    public class PlanStatusInfo
    {
        public string ScreenId { get; set; }
        public string PlanId { get; set; }
        public int IsExecute { get; set; }
        public List<PlanScreenInfo> PlanExeList { get; set; }
    }
}
