using System.Collections.Generic;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A media item of a case record. The client edits the short-named lists (aList, mList, cList);
    /// the server reads the long-named ones.
    /// </summary>
    public class InfoMedia
    {
        public List<InfoArticle> aList { get; set; }
        public List<InfoArticle> articleList { get; set; }
        public List<InfoMember> mList { get; set; }
        public List<InfoMember> memberList { get; set; }
        public List<InfoCar> cList { get; set; }
        public List<InfoCar> carList { get; set; }
    }
}
