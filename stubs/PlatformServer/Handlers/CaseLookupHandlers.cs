// Stand-in for the 3A server's case look-up by number that ChannelServerContext.GetCaseInfoByNO calls
// (the other case paths are in CaseHandlers). Data: the cases of area "cases".
namespace PlatformServer.Handlers
{
    /// <summary>
    /// One case by its number; behind a session.
    /// </summary>
    public class CaseLookupHandlers : IHandlerSet
    {
        /// <summary>
        /// Registers the look-up path.
        /// </summary>
        public void Register(Router router, Store store)
        {
            router.Add("/AAA/xEye/casejudge/getCaseInfoByNO.do", r =>
            {
                var found = store.Find("cases", "list", "ajbh", r.Get("ajbh"));
                return found == null ? Reply.Envelope("002", "案件不存在") : Reply.Ok("caseInfo", found);
            });
        }
    }
}
