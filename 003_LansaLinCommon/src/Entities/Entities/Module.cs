namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// A client module that a user may open.
    /// </summary>
    public class Module
    {
        public string Id { get; set; }
        public string ModuleName { get; set; }
        public string ModuleCode { get; set; }
        public string ParentId { get; set; }

        /// <summary>
        /// Id, as the functional-right checks name it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string ModuleId => Id;
    }
}
