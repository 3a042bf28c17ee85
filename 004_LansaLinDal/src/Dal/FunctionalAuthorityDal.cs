using System.Collections.Generic;
using System.Linq;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Entities.Entities;
using LansaLin.Service.ServerContext;
using LansaLin.Service.ServerJsonModel;

namespace LansaLin.Dal
{
    /// <summary>
    /// The functional rights of the current user: the modules he may open and the operations granted
    /// to him in each. The 3A server is asked once per module and user (001 asks on every command
    /// state check); the answers are kept until another user is set.
    /// </summary>
    public static class FunctionalAuthorityDal
    {
        private static readonly Dictionary<string, List<Operate>> _operates = new Dictionary<string, List<Operate>>();
        private static PtzAndHistoryAuthorityResponse _history;
        private static Userinfo _cachedUser;

        /// <summary>
        /// True when the current user may open the module and, with an operation code, perform that
        /// operation in it.
        /// </summary>
        public static bool CheckFunctionOperate(ModulePluginType module, string operateCode = null)
        {
            return CheckFunctionOperate(((int)module).ToString(), operateCode);
        }

        /// <summary>
        /// True when the current user may open the module with this id (Module.ModuleId; null for a
        /// module he lacks) and, with an operation code, perform that operation in it.
        /// </summary>
        public static bool CheckFunctionOperate(string moduleId, string operateCode = null)
        {
            var user = XHBase.CurrentUser;
            if (user?.Modules == null || moduleId == null || !user.Modules.Any(m => m.ModuleId == moduleId))
            {
                return false;
            }
            return operateCode == null || GetModuleOperates(moduleId).Any(o => o.OperateCode == operateCode);
        }

        /// <summary>
        /// The operations granted to the current user in the module.
        /// </summary>
        public static List<Operate> GetModuleOperates(ModulePluginType module)
        {
            return GetModuleOperates(((int)module).ToString());
        }

        /// <summary>
        /// True when the current user may play back the recordings of the platform or of the org.
        /// </summary>
        public static bool CheckHistoryAuthority(string platformId, string orgId)
        {
            PtzAndHistoryAuthorityResponse history;
            lock (_operates)
            {
                ForgetOtherUser();
                if (XHBase.CurrentUser == null)
                {
                    return false;
                }
                history = _history ?? (_history = CommonServerContext.GetPlatforlaberHistory(XHBase.CurrentUser.Id));
            }
            return history.PlatlistHistory?.Contains(platformId) == true || history.OrglistHistory?.Contains(orgId) == true;
        }

        private static List<Operate> GetModuleOperates(string moduleId)
        {
            lock (_operates)
            {
                ForgetOtherUser();
                if (XHBase.CurrentUser == null)
                {
                    return new List<Operate>();
                }
                List<Operate> operates;
                if (!_operates.TryGetValue(moduleId, out operates))
                {
                    operates = CompetenceServerContext.GetOperateByUid(XHBase.CurrentUser.Id, moduleId);
                    _operates[moduleId] = operates;
                }
                return operates;
            }
        }

        /// <summary>
        /// Drops the answers kept for a user other than the current one.
        /// </summary>
        private static void ForgetOtherUser()
        {
            if (_cachedUser != XHBase.CurrentUser)
            {
                _operates.Clear();
                _history = null;
                _cachedUser = XHBase.CurrentUser;
            }
        }
    }
}
