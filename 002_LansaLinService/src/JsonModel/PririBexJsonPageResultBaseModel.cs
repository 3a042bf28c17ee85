/*
 * Generic envelope adding a PageResultModel of T to the status fields.
 */
using LansaLin.Models;

namespace LansaLin.Service.JsonModel
{
    public class PririBexJsonPageResultBaseModel<T> : PririBexJsonBaseModel
    {

        public PageResultModel<T> PageResult { get; set; }

    }
}
