/*
 * Reply model carrying only the ajbh string, alongside the inherited status fields.
 */
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class GetLastJudgedCaseBHResponse : PririBexJsonBaseModel
    {
        public string ajbh { get; set; }
    }
}
