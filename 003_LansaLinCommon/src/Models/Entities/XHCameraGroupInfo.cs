namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A camera folder as the 3A server sends it.
    /// </summary>
    public class XHCameraGroupInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string InstitutionId { get; set; }
        public int Count { get; set; }
        public int OnlineCount { get; set; }
        public string IsChild { get; set; }
    }
}
