namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A camera of a video-wall pre-plan.
    /// </summary>
    public class XHPlanToCamera
    {
        public string Id { get; set; }
        public string PlanId { get; set; }
        public string CameraId { get; set; }
    }
}
