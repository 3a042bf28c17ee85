/*
 * Wraps one page of CaseInfo results with its paging numbers, in the same shape as CaseHelpPage.
 */
using System.Collections.Generic;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// One page of cases.
    /// </summary>
    public class CasePage
    {
        public int PageNo { get; set; }
        public int PageSize { get; set; }
        public int Total { get; set; }
        public List<CaseInfo> List { get; set; }
    }
}
