/*
 * Generic envelope adding a typed Result payload to the status fields.
 */
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexJsonBaseModel<T> :  PririBexJsonBaseModel
    {

        public T Result { get; set; }
    }
}
