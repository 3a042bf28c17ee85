using LansaLin.Dal.Commons;
using LansaLin.Service.ServerContext;

namespace LansaLin.Dal
{
    /// <summary>
    /// The current user's messages.
    /// </summary>
    public static class XHMessageDal
    {
        /// <summary>
        /// Marks a message of the current user read; false when the server refuses.
        /// </summary>
        public static bool SetReadMessage(string messageId)
        {
            return MessageService.SetReadMessage(XHBase.CurrentUser?.Id, messageId);
        }
    }
}
