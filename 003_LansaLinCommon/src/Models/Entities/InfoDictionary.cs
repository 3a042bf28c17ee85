namespace LansaLin.Models.Entities
{
    /// <summary>
    /// An entry of the case info dictionary.
    /// </summary>
    public class InfoDictionary
    {
        public string kind { get; set; }
        public string code { get; set; }
        public string detail { get; set; }
    }
}
