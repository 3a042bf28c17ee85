namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 比对确认请求json
    /// </summary>
    public class UrbanFaceConfirmRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// The guid field ties this confirmation to an earlier search.
        /// </summary>
        public string guid;
        public string idcard;
        /// <summary>
        /// 图片索引
        /// </summary>
        public string index;
        /// <summary>
        /// 相似度
        /// </summary>
        public string similarity;
    }
}
