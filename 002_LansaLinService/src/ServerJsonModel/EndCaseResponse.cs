/*
 * Holds the request fields for ending a case, and a response that adds nothing to
 * PririBexJsonBaseModel.
 */
namespace LansaLin.Service.ServerJsonModel
{
    using LansaLin.Service.JsonModel;

    public class EndCaseRequest
    {
        public string ajbh { get; set; }
        public string userid { get; set; }
        public string loginname { get; set; }
    }

    public class EndCaseResponse : PririBexJsonBaseModel
    {

    }
}
