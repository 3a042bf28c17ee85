/*
 * Holds one platform's share of a similar-face search: its id, return code, message and array of
 * matched members.
 */
using System.Xml.Serialization;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 从相应平台返回的相似人脸平台结果
    /// </summary>
    public class FaceRecognitionPlatformResult
    {
        public string platformId;
        public string message;
        public string rtn;
        public FaceRecognitionMemberResult[] Memberlist;
    }
}
