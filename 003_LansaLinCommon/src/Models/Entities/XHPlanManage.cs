using System.Collections.Generic;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A video-wall pre-plan.
    /// </summary>
    public class XHPlanManage
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Planname { get; set; }
        public string Deviceid { get; set; }
        public string Authority { get; set; }
        public int IsShare { get; set; }
        /// <summary>
        /// 1 for the wall's default plan, 0 otherwise.
        /// </summary>
        public int Isdefault { get; set; }
        public List<XHSplitScreen> ScreenList { get; set; }
    }
}
