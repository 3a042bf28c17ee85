namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A member of a case.
    /// </summary>
    public class CaseMember
    {
        public string Id { get; set; }
        public string CaseId { get; set; }
        public string UserId { get; set; }
        public string Name { get; set; }
    }
}
