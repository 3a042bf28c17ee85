namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A camera of a case member.
    /// </summary>
    public class CaseMemberCamera
    {
        public string Id { get; set; }
        public string MemberId { get; set; }
        public string CameraId { get; set; }
    }
}
