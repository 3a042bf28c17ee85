namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// An operation that a user may perform in a module.
    /// </summary>
    public class Operate
    {
        public string Id { get; set; }
        public string ModuleId { get; set; }
        public string OperateName { get; set; }
        public string OperateCode { get; set; }
    }
}
