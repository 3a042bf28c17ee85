using System.Collections.Generic;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// The information record of a case: who entered it and its media with their people, cars and articles.
    /// </summary>
    public class InfoRecord
    {
        public string ajbh { get; set; }
        public string ajlx { get; set; }
        public string userid { get; set; }
        public List<InfoMedia> mediaList { get; set; }
    }
}
