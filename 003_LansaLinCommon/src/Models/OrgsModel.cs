using System.Collections.Generic;

namespace LansaLin.Models
{
    /// <summary>
    /// An organisation node; ChildrenOrgs is never null, so children can be added directly.
    /// </summary>
    public class OrgsModel
    {
        public string Id { get; set; }
        public string Pid { get; set; }
        public string Name { get; set; }
        public List<OrgsModel> ChildrenOrgs { get; set; } = new List<OrgsModel>();
    }
}
