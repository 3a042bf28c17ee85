using System;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A 3A reply whose retCode is not a success.
    /// </summary>
    public class PririBexServiceException : Exception
    {
        public PririBexServiceException(string retCode, string msg) : base(msg)
        {
            RetCode = retCode;
            ErrorMessage = msg;
        }

        public string RetCode { get; }

        public string ErrorMessage { get; }
    }
}
