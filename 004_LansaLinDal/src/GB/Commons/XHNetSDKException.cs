using System;

namespace LansaLin.GB.Commons
{
    /// <summary>
    /// An SDK call that returned an error code; Description is the text to show.
    /// </summary>
    public class XHNetSDKException : Exception
    {
        /// <summary>
        /// The error of the code, with the text to show.
        /// </summary>
        public XHNetSDKException(int errorCode, string description, Exception innerException = null)
            : base(description, innerException)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// The SDK's error code.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// The text to show.
        /// </summary>
        public string Description => Message;
    }
}
