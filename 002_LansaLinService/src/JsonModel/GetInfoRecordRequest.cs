using Newtonsoft.Json;
using LansaLin.Models.Entities;
using LansaLin.Utilities;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// Case record lookup keyed by case number, user and case type.
    /// </summary>
    public class GetInfoRecordRequest
    {
        /// <summary>
        /// 案件编号
        /// </summary>
        public string ajbh { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string userid { get; set; }

        /// <summary>
        /// 案件类型
        /// </summary>
        public string ajlx { get; set; }
	}
}
