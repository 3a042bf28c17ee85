namespace LansaLin.Entities.VGIS
{
    /// <summary>
    /// A camera of a VGIS plan.
    /// </summary>
    public class PlanCamera
    {
        public string PlanId { get; set; }
        public string CameraId { get; set; }
    }
}
