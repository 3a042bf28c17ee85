/*
 * Reply with retCode and msg status strings plus the matching InfoRecord in Result.
 */
using Newtonsoft.Json;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class GetCaseInfoDetailResponse
    {
        public string retCode;
        public string msg;
        public InfoRecord Result;

    }
}
