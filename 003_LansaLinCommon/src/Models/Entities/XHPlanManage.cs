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
        public string IsShare { get; set; }
        public string Isdefault { get; set; }
        public List<XHSplitScreen> ScreenList { get; set; }
    }
}
