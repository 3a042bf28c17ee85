/*
 * Reply holding only two public string fields, retCode and msg.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.JsonModel
{
    public class AddCaseResponse
    {
        public string retCode;
        public string msg;
    }
}
