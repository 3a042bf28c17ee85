/*
 * Generic envelope adding a List of T items to the status fields.
 */
using System.Collections.Generic;

namespace LansaLin.Service.JsonModel
{
    public class PririBexJsonListModel<T>:PririBexJsonBaseModel
    {
        public IList<T> List { get; set; }
    }
}
