/*
 * Request body for adding a case; it declares no fields.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.JsonModel
{
    public class AddCaseRequest
    {
    }
}
