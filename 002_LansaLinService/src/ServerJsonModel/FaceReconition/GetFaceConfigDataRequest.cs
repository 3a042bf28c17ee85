/*
 * Request for the face library configuration; its flag field defaults to "c#".
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 人脸识别配置查询请求
    /// </summary>
    public class GetFaceConfigDataRequest
    {
        public string flag = "c#";
    }
}
