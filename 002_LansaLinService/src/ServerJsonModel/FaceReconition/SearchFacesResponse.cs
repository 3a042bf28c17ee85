/*
 * Holds a similar-face search reply whose matches are grouped per platform, each platform entry
 * carrying its own members, code and message.
 */
namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 搜索相似人脸的结果返回
    /// </summary>
    public class SearchFacesResponse
    {
        /// <summary>
        /// 搜索结果集群，作为下一次调用的参数guid
        /// </summary>
        public string GUID;
        public string message;
        public string rtn;
        public FaceRecognitionPlatformResult[] Platformlist;
    }
}
