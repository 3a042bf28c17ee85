using System.Xml.Serialization;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 传图片请求
    /// </summary>
    public class UploadImageRequest
    {
        /// <summary>
        /// 原始图
        /// </summary>
        public string FacePic = string.Empty;
        /// <summary>
        /// 截取出的人脸图
        /// </summary>
        public string OrgPic = string.Empty;
    }
}
