/*
 * One-to-one reply that adds, to the inherited code and msg, a list of compared entries, each
 * pairing a name with a similarity string.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 1:1接口返回json
    /// </summary>
    public class UrbanFaceRecognizeOneVsOneResponse:UrbanFaceServerResponseBase
    {
        public List<ComparedInfo> info;
    }

    /// <summary>
    /// 1:1接口返回数据集
    /// </summary>
    public class ComparedInfo {
        public string name;
        public string similarity;
        
    }
}
