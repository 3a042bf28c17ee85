/*
 * Contract for a paged data source: a total count, one page of records from a start index with a
 * filter tag, and a change event.
 */
using System;
using System.Collections.Generic;

namespace LansaLin.CommonControlLibrary.Controls
{
    public interface IPageControlContract
    {
        event EventHandler SourceChanged;
        int GetTotalCount();
        ICollection<object> GetRecordsBy(int startingIndex, int numberOfRecords, object filterTag);
    }
}
