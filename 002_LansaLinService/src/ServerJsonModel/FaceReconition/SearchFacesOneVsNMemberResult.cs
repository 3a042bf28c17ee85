using System.Xml.Serialization;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 1N比对人脸结果
    /// </summary>
    public class SearchFacesOneVsNMemberResult
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string id = string.Empty;
        /// <summary>
        /// 年龄
        /// </summary>
        public string age = "0";
        /// <summary>
        /// 人像库,具体请查看文档
        /// </summary>
        public string dataSource = string.Empty;
        /// <summary>
        /// 身份证号码
        /// </summary>
        public string idCard = string.Empty;
        /// <summary>
        /// 姓名
        /// </summary>
        public string name = string.Empty;
        /// <summary>
        /// 人像图片
        /// </summary>
        public string picture = string.Empty;
        /// <summary>
        /// 相似度
        /// </summary>
        public string score = string.Empty;
        /// <summary>
        /// 性别
        /// </summary>
        public string sex = string.Empty;
        /// <summary>
        /// 人脸匹配结果的序号
        /// </summary>
        public string topPicNo = "0";
        /// <summary>
        /// 红名单
        /// </summary>
        public string redList = string.Empty;
    }
}
