/*
 * Plain Exception subclass whose one constructor only hands the message to the base class.
 */
using System;

namespace LansaLin.Service
{
    /// <summary>
    /// 调用Webservice登录异常
    /// </summary>
    public class LoginException : Exception
    {
        public LoginException(string message) : base(message)
        {
        }
    }
}
