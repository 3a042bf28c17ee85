namespace LansaLin.Models.Entities
{
    /// <summary>
    /// The result of starting a case judgement.
    /// </summary>
    public class StartCaseJudeResult
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
