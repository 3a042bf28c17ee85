using LansaLin.Commons;
using LansaLin.Entities;
using LansaLin.Service.ServerContext;

namespace LansaLin.Dal.Commons
{
    /// <summary>
    /// The state of the logged-in client that every Dal call starts from.
    /// </summary>
    public static class XHBase
    {
        private static Userinfo _currentUser;

        /// <summary>
        /// The logged-in user; the host sets it after login. Setting it hands the user's session to
        /// WebClientHelp, so the requests carry it, and loads the user's modules when he has none yet.
        /// </summary>
        public static Userinfo CurrentUser
        {
            get
            {
                return _currentUser;
            }
            set
            {
                _currentUser = value;
                WebClientHelp.SessionId = value?.SessionId;
                if (value != null && value.Modules == null)
                {
                    value.Modules = CompetenceServerContext.GetClientModuleDirect(value.Id);
                }
            }
        }
    }
}
