/*
 * One case as strings; CasePage and CaseHelpPage list it, and InfoRecord reuses ajbh, ajlx and
 * userid.
 */
namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A case (案件).
    /// </summary>
    public class CaseInfo
    {
        public string ajbh { get; set; }
        public string ajmc { get; set; }
        public string ajlx { get; set; }
        public string userid { get; set; }
    }
}
