/*
 * Holds a one-to-N search reply: the search guid, return code, message, platform id and the array
 * of matched members.
 */
using System.Xml.Serialization;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 1：N人脸识别返回结果
    /// </summary>
    public class SearchFacesOneVsNResponse
    {
        public string guid;
        public string message;
        public string rtn;
        public string platformId;
        public SearchFacesOneVsNMemberResult[] Memberlist;
    }
}
