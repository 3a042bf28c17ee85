/*
 * Generic envelope adding a typed CamerainfosVo payload to the status fields.
 */
namespace LansaLin.Service.JsonModel
{
    public class PririBexJsonCameraBaseModel<T> : PririBexJsonBaseModel
    {
        public T CamerainfosVo { get; set; }
    }
}
