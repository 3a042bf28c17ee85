/*
 * Holds one person as twenty-eight string fields with no behaviour of its own. InfoMedia keeps
 * these both in mList, which the client edits, and in memberList, which the server reads.
 */
namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A person seen in a case's media.
    /// </summary>
    public class InfoMember
    {
        public string ryxm { get; set; }
        public string ryxb { get; set; }
        public string rynn { get; set; }
        public string ryxwcz { get; set; }
        public string rytx { get; set; }
        public string rysg { get; set; }
        public string ryfus { get; set; }
        public string rytb { get; set; }
        public string rysyks { get; set; }
        public string rysycd { get; set; }
        public string ryyl { get; set; }
        public string rysyys { get; set; }
        public string rysycz { get; set; }
        public string rykx { get; set; }
        public string rykc { get; set; }
        public string rykzys { get; set; }
        public string ryfx { get; set; }
        public string ryfs { get; set; }
        public string ryyj { get; set; }
        public string rymz { get; set; }
        public string rywj { get; set; }
        public string ryb { get; set; }
        public string ryxx { get; set; }
        public string ryxzys { get; set; }
        public string rybh { get; set; }
        /// <summary>
        /// sfzh breaks the ry prefix that the other fields share; keep every name as spelled, since
        /// each property's name is all that identifies its value.
        /// </summary>
        public string sfzh { get; set; }
        public string rych { get; set; }
        public string rylx { get; set; }
    }
}
