/*
 * Reply model adding a boolean CodeState to the status fields.
 */
namespace LansaLin.Service.JsonModel
{
    public class PririBexSMSCodeJsonModel : PririBexJsonBaseModel
    {
        public bool CodeState { get; set; }
    }
}
