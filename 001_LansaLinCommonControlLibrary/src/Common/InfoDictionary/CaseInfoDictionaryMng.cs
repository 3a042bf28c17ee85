using System.Collections.Generic;
using System.Linq;
using LansaLin.Commons;
using LansaLin.Dal.Commons;
using LansaLin.Entities;
using LansaLin.Service.JsonModel;
using LansaLin.Service.ServerContext;

namespace LansaLin.CommonControlLibrary.Common.InfoDictionary
{
    /// <summary>
    /// The case information dictionary (people, cars and things), read from the 3A server on first
    /// use and kept for the session.
    /// </summary>
    public class CaseInfoDictionaryMng
    {
        private List<INFODICTIONARY> _infoDictionaries;

        /// <summary>
        /// The one instance.
        /// </summary>
        public static CaseInfoDictionaryMng Instance { get; } = new CaseInfoDictionaryMng();

        /// <summary>
        /// Every entry of every kind; empty (and read again on the next use) while the server
        /// can't give them.
        /// </summary>
        public IEnumerable<INFODICTIONARY> InfoDictionaries
        {
            get
            {
                if (_infoDictionaries == null)
                {
                    var response = CaseJudgeServiceContext.GetInfoDictionaryList(new GetInfoDictionaryRequest { userid = XHBase.CurrentUser?.Id });
                    if (response?.retCode != "000" || response.infodictionaryList == null)
                    {
                        LogHelper.Logger.Error("读取案件信息字典失败：" + response?.msg);
                        return Enumerable.Empty<INFODICTIONARY>();
                    }
                    _infoDictionaries = response.infodictionaryList
                        .Select(d => new INFODICTIONARY { kind = d.kind, code = d.code, detail = d.detail })
                        .ToList();
                }
                return _infoDictionaries;
            }
        }

        /// <summary>
        /// The entry of a kind with a code; null when there is none.
        /// </summary>
        public INFODICTIONARY GetInfoDictionaryByCode(string kind, string code)
        {
            return INFODICTIONARY.FindDictionaryOrDefault(InfoDictionaries, kind, code);
        }
    }
}
