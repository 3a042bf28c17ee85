/*
 * Request carrying only userid, exposed as a property rather than a public field.
 */
using Newtonsoft.Json;
using LansaLin.Models.Entities;
using LansaLin.Utilities;

namespace LansaLin.Service.JsonModel
{
    public class GetLastJudgedCaseRequest
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userid { get; set; }
	}
}
