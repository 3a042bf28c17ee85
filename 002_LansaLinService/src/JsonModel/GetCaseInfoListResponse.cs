/*
 * Reply with retCode and msg status strings plus a CasePage in PageResult.
 */
using Newtonsoft.Json;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class GetCaseInfoListResponse
    {
        public string retCode;
        public string msg;
        public CasePage PageResult;

    }
}
