/*
 * Exception subclass that only forwards a message to Exception and adds no data of its own.
 */
using System;

namespace LansaLin.Service
{
    /// <summary>
    /// 连接异常
    /// </summary>
    public class ConnectionRefusedException : Exception
    {
        public ConnectionRefusedException(string message)
            : base(message)
        { }
    }
}
