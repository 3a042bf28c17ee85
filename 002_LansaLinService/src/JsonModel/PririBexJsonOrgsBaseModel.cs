/*
 * Generic envelope adding a typed Orgs payload to the status fields.
 */
namespace LansaLin.Service.JsonModel
{
    public class PririBexJsonOrgsBaseModel<T>:PririBexJsonBaseModel
    {
        public T Orgs { get; set; }
    }
}
