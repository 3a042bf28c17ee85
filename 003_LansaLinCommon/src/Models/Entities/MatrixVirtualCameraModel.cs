namespace LansaLin.Models.Entities
{
    /// <summary>
    /// The new name of a wall's virtual camera, as the rename request carries it.
    /// </summary>
    public class MatrixVirtualCameraModel
    {
        public string virCameraid { get; set; }
        public string virName { get; set; }
    }
}
