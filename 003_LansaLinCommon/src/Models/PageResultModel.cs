using System.Collections.Generic;

namespace LansaLin.Models
{
    /// <summary>
    /// One page of a paged 3A result.
    /// </summary>
    public class PageResultModel<T>
    {
        public int PageNum { get; set; }
        public int Pages { get; set; }
        public int PageSize { get; set; }
        public int Total { get; set; }
        public object Flag { get; set; }
        public List<T> List { get; set; }
    }
}
