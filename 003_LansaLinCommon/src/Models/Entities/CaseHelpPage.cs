using System.Collections.Generic;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// One page of case help requests.
    /// </summary>
    public class CaseHelpPage
    {
        public int PageNo { get; set; }
        public int PageSize { get; set; }
        public int Total { get; set; }
        public List<CaseInfo> List { get; set; }
    }
}
