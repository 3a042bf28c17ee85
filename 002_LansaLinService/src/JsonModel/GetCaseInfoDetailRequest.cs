/*
 * Detail request made of two public string fields, ajbh and userid.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.JsonModel
{
    public class GetCaseInfoDetailRequest
    {
        public string ajbh;
        public string userid;

    }
}
