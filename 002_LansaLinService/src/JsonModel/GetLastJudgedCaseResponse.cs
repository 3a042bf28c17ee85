/*
 * Reply model pairing the inherited status fields with one CaseInfo record.
 */
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class GetLastJudgedCaseResponse : PririBexJsonBaseModel
    {          
        public CaseInfo caseInfo { get; set; }
    }
}
