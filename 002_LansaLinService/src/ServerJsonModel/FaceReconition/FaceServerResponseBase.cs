/*
 * Base for face server replies; derived types inherit its return code and message strings.
 */
using System.Xml.Serialization;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 人脸识别请求返回数据的基类
    /// </summary>
    public class FaceServerResponseBase
    {
        public string rtn;
        public string message;
    }
}
