/*
 * Dictionary request made of two public string fields, userid and kind.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.JsonModel
{
    public class GetInfoDictionaryRequest
    {
        public string userid;
        public string kind;

    }
}
