/*
 * Generic reply base that adds a typed result payload to the inherited code and msg.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 城区人脸服务端返回json基类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class UrbanFaceServerResultResponseBase<T>:UrbanFaceServerResponseBase
    {
        public T result;
    }
}
