/*
 * Defines a record whose five values are all strings, Slevel included, and a base-model response
 * that holds a ResultOrg list of those records.
 */
using System.Collections.Generic;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel
{
    public class SaOporgJsonModel
    {
        public string Sid { set; get; }
        public string Sname { set; get; }
        public string Scode { set; get; }
        public string Slevel { set; get; }
        public string Sparent { set; get; }
    }

    public class PririBexSaOporgJsonModel : PririBexJsonBaseModel
    {
        public List<SaOporgJsonModel> ResultOrg { set; get; }
    }
}
