using LansaLin.Models.Entities;
using System.Collections.Generic;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// Same status envelope as PririBexJsonBaseModel but separate from it, pairing the status with a
    /// Result list of ShareUserModel.
    /// </summary>
    public class PririBexJsonResultBaseModel
    {
        /// <summary>
        /// Empty defaults mean a missing key reads as empty, never null.
        /// </summary>
        private string retCode = string.Empty;
        private string msg = string.Empty;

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
        public List<ShareUserModel> Result { get; set; }
    }
}
