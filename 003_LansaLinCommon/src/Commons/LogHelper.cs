using System;
using log4net;

namespace LansaLin.Commons
{
    /// <summary>
    /// The client's log4net logger.
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// The logger that every part writes to.
        /// </summary>
        public static ILog Logger { get; } = LogManager.GetLogger("LansaLin");

        /// <summary>
        /// Logs an error with its exception.
        /// </summary>
        public static void ErrorLog(string message, Exception ex)
        {
            Logger.Error(message, ex);
        }
    }
}
