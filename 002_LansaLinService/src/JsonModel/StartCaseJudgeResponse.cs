/*
 * Reply to starting a case judgement: public fields result and explain, plus the status envelope.
 */
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class StartCaseJudgeResponse : PririBexJsonBaseModel
    {
        public string result;
        public string explain;
    }
}
