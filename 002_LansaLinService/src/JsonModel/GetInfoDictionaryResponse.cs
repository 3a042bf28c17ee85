/*
 * Reply with status strings plus infodictionaryList, an InfoDictionary array left null when the
 * JSON omits it.
 */
using Newtonsoft.Json;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class GetInfoDictionaryResponse
    {
        public string retCode;
        public string msg;
        // 字典结果集
        public InfoDictionary[] infodictionaryList;
    }
}
