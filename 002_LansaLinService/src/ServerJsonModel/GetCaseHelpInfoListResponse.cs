/*
 * Holds a status code, message text and one CaseHelpPage of case-help results.
 */
namespace LansaLin.Service.ServerJsonModel
{
    using LansaLin.Models.Entities;

    public class GetCaseHelpInfoListResponse
    {
        public string retCode;

        public string msg;

        public CaseHelpPage PageResult;
    }
}
