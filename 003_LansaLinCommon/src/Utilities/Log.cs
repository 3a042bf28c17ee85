using System;

namespace LansaLin.Utilities
{
    /// <summary>
    /// A request log handed to the log service over the "XHLogService" pipe.
    /// </summary>
    [Serializable]
    public class Log
    {
        public bool IsSendSuccess { get; set; }
        public DateTime SendTime { get; set; }
        public string Url { get; set; }
        public string SendData { get; set; }
    }
}
