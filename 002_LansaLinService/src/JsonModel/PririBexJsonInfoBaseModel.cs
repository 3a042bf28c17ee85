/*
 * Generic envelope adding a typed Info payload to the status fields.
 */
namespace LansaLin.Service.JsonModel
{
    public class PririBexJsonInfoBaseModel<T>:PririBexJsonBaseModel
    {
        public T Info { get; set; }
    }
}
