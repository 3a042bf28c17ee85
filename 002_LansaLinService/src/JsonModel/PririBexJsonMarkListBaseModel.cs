/*
 * Generic envelope adding a typed MarkList payload to the status fields.
 */
namespace LansaLin.Service.JsonModel
{
    public class PririBexJsonMarkListBaseModel<T>:PririBexJsonBaseModel
    {
        public T MarkList { get; set; }
    }
}
