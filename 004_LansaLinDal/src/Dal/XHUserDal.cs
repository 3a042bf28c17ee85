using LansaLin.Service;
using LansaLin.Tools;

namespace LansaLin.Dal
{
    /// <summary>
    /// The user's own account.
    /// </summary>
    public static class XHUserDal
    {
        /// <summary>
        /// Changes the password of the login name; throws with the server's message when the old
        /// password is wrong or the new one breaks the password rule.
        /// </summary>
        public static void ModifyUserPassword(string loginName, string oldPassword, string newPassword)
        {
            UserInfoServerContext.UserModifyPassword(JsonHelper.SerializeObject(new
            {
                LoginName = loginName,
                OldPassword = oldPassword,
                NewPassword = newPassword
            }));
        }
    }
}
