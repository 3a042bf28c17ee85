using System.Collections.Generic;
using System.Linq;

namespace LansaLin.Entities
{
    /// <summary>
    /// An entry of a code dictionary: the code of a value within its kind, and the text shown for it.
    /// </summary>
    public class INFODICTIONARY
    {
        public string kind { get; set; }
        public string code { get; set; }
        public string detail { get; set; }

        /// <summary>
        /// The text of the entry.
        /// </summary>
        public override string ToString()
        {
            return detail;
        }

        /// <summary>
        /// The code of an entry; null when there is no entry.
        /// </summary>
        public static string ToCode(INFODICTIONARY dictionary)
        {
            return dictionary?.code;
        }

        /// <summary>
        /// The entries of one kind, in their order.
        /// </summary>
        public static IEnumerable<INFODICTIONARY> FindDictionariesByKind(IEnumerable<INFODICTIONARY> dictionaries, string kind)
        {
            return dictionaries?.Where(d => d != null && d.kind == kind) ?? Enumerable.Empty<INFODICTIONARY>();
        }

        /// <summary>
        /// The entry of a kind with a code; null when there is none.
        /// </summary>
        public static INFODICTIONARY FindDictionaryOrDefault(IEnumerable<INFODICTIONARY> dictionaries, string kind, string code)
        {
            return FindDictionariesByKind(dictionaries, kind).FirstOrDefault(d => d.code == code);
        }
    }
}
