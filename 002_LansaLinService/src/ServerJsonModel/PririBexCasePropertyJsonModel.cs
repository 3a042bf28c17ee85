using LansaLin.Service.JsonModel;
using LansaLin.Models.Entities;

namespace LansaLin.Service.ServerJsonModel
{
    /// <summary>
    /// Case property result. The coordinates are doubles and fall back to 0 when the response omits
    /// them, so 0 cannot be told apart from a missing value.
    /// </summary>
    public class PririBexCasePropertyJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 对象id
        /// </summary>
        public string CamerId { get; set; }
        /// <summary>
        /// 审批id
        /// </summary>
        public string Approval { get; set; }

        /// <summary>
        /// 案件的海拔
        /// </summary>
        public double CaseAltitude { get; set; }

        /// <summary>
        /// 案件的纬度
        /// </summary>
        public double CaseLatitude { get; set; }
    }
}
