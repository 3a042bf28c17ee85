using System.Windows;
using LansaLin.Commons;

namespace LansaLin.CommonControlLibrary.Services
{
    /// <summary>
    /// 系统过载 MessageBoxService
    /// </summary>
    public class XHOverloadMessageBoxService
    {
        /// <summary>
        /// 过载确认，始终返回 false。
        /// </summary>
        public static bool ShowOverLoadMessageAndCancel()
        {
            // No prompt is shown: callers always get false, so the overloaded operation is treated
            // as cancelled.
            return false;
        }
    }
}
