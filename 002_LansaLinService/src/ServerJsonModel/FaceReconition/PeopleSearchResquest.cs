using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 大图速搜请求
    /// </summary>
    public class PeopleSearchResquest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 图片 Base64数据
        /// </summary>
        public string base64Img { get; set; }
        /// <summary>
        /// 阈值 浮点数 0-100
        /// </summary>
        public string threshold { get; set; }
        /// <summary>
        /// 文件名 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string startTime { get; set; }
        /// <summary>
        /// 文件名 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string endTime { get; set; }
        /// <summary>
        /// 内容为测点组 id List
        /// </summary>
        public List<string> videoGroups { get; set; }
        /// <summary>
        /// 内容为测点Id List
        /// </summary>
        public List<string> videos { get; set; }
        /// <summary>
        /// 页码 Int
        /// </summary>
        public int page { get; set; }
        /// <summary>
        /// 每页数量 Int
        /// </summary>
        public int number { get; set; }
    }
}
