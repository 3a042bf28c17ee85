/*
 * Request body naming a case by ajbh and the caller by userid.
 */
namespace LansaLin.Service.JsonModel
{
    public class StartCaseJudgeRequest
    {
        public string ajbh;
        public string userid;
    }
}
