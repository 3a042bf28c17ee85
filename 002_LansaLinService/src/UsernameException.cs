/*
 * Plain Exception subclass whose only constructor passes the message through to Exception.
 */
using System;

namespace LansaLin.Service
{
    /// <summary>
    /// 为获取到登录用户信息异常
    /// </summary>
    public class UsernameException:Exception
    {
        public UsernameException(string message) : base(message)
        {
        }
    }
}
