using System.Xml.Serialization;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 传图片请求返回
    /// </summary>
    public class UploadImageResponse
    {

        /// <summary>
        /// 搜片集合
        /// </summary>
        public string guid;
        /// <summary>
        /// 返回结果
        /// </summary>
        public string rtn;
        /// <summary>
        /// 错误描述
        /// </summary>
        public string message;
    }
}
