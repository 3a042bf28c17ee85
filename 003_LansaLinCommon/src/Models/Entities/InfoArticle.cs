namespace LansaLin.Models.Entities
{
    /// <summary>
    /// An article seen in a case's media.
    /// </summary>
    public class InfoArticle
    {
        public string wpmc { get; set; }
        public string wpxxmc { get; set; }
        public string wpbh { get; set; }
        public string wplb { get; set; }
        public string wpxz { get; set; }
        public string wpsm { get; set; }
    }
}
