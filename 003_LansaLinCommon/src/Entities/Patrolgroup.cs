namespace LansaLin.Entities
{
    /// <summary>
    /// A patrol group of the current user.
    /// </summary>
    public class Patrolgroup : XHBaseEntity
    {
        public string Id { get; set; }
        public string Patrolname { get; set; }
        public int Patroltimes { get; set; }
        public int Patroltimeinterval { get; set; }
        public int Patrolno { get; set; }
    }
}
