/*
 * Paging data in two parts. PageListModel<T> holds the counts, the page position and one page's
 * ResultList. PririBexPageListModel<T> adds no members of its own: it delivers that page as Data
 * under the retCode, msg and data keys.
 */
using System.Collections.Generic;

namespace LansaLin.Service.JsonModel
{
    public class PageListModel<T>
    {
        public int PageCount { get; set; }

        public int TotalSize { get; set; }

        public int PageSize { get; set; }

        public int CurrentPage { get; set; }
        public int PageIndex { get; set; }
        public IList<T> ResultList { get; set; }
    }

    public class PririBexPageListModel<T> : PririBexJsonDataBaseModel<PageListModel<T>>
    {

    }
}
