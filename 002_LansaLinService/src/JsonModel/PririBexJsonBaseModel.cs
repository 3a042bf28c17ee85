/*
 * Status envelope that many reply models here inherit. RetCode and Msg read as empty strings until
 * they are assigned, because their backing fields start as string.Empty. Body is an auto-property
 * and starts as null.
 */
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexJsonBaseModel
    {
        private string retCode = string.Empty;
        public string RetCode
        {
            get
            {
                return retCode;
            }
            set
            {
                retCode = value;
            }
        }
        private string msg = string.Empty;
        public string Msg
        {
            get
            {
                return msg;
            }

            set
            {
                msg = value;
            }
        }
        public string Body { get; set; }
    }
}
