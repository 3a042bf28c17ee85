using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 1:N接口返回json
    /// </summary>
    public class UrbanFaceRecognizeOneVsNResponse:UrbanFaceServerResultResponseBase<List<UrbanFaceNormalRecognitionResultMember>>
    {
        /// <summary>
        /// 搜索唯一标识
        /// </summary>
        public string guid;
        /// <summary>
        /// 是否完成
        /// </summary>
        public bool finish;
        /// <summary>
        /// The merge field holds results combined across platforms. The result field holds the
        /// standard list.
        /// </summary>
        public List<UrbanFaceMergedRecognitionResultMember> merge;
    }

    /// <summary>
    /// 人脸识别结果成员基类
    /// </summary>
    public class UrbanFaceRecognitionResultMemberBase {
        /// <summary>
        /// 大图URL
        /// </summary>
        public string picurl;
        /// <summary>
        /// 人脸库名称
        /// </summary>
        public string libname;
        /// <summary>
        /// 身份证号码
        /// </summary>
        public string idcard;
        /// <summary>
        /// 抓讴 ID
        /// </summary>
        public string id;
        /// <summary>
        /// 性别
        /// </summary>
        public string sex;
        /// <summary>
        /// 姓名
        /// </summary>
        public string name;
        /// <summary>
        /// 相似度
        /// </summary>
        public string similarity;
        /// <summary>
        /// 年龄
        /// </summary>
        public string age;
    }

    /// <summary>
    /// 人脸识别标准结果集成员
    /// </summary>
    public class UrbanFaceNormalRecognitionResultMember : UrbanFaceRecognitionResultMemberBase
    {
        /// <summary>
        /// 匹配后按照相似度排序中的序号
        /// </summary>
        public int sequence;
    }

    /// <summary>
    /// 人脸识别结果融合结果集成员
    /// </summary>
    public class UrbanFaceMergedRecognitionResultMember : UrbanFaceRecognitionResultMemberBase {
        /// <summary>
        /// The rhInfo list gives the similarity and order of each platform for this merged member.
        /// </summary>
        public List<UrbanFaceMergedInfo> rhInfo;

    }
    /// <summary>
    /// 001 融合的匹配结果中的结果集成员的一部分
    /// </summary>
    public class UrbanFaceMergedInfo {
        /// <summary>
        /// 平台名称
        /// </summary>
        public string platformname;
        /// <summary>
        /// 相似度
        /// </summary>
        public string similarity;
        /// <summary>
        /// 匹配后按照相似度排序中的序号
        /// </summary>
        public int sequence;
    }
}
