namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 大图查询返回结果
    /// </summary>
    public class BigImageSearchResponse:UrbanFaceServerResponseBase
    {
        /// <summary>
        /// 大图查询结果属性
        /// </summary>
        public BigImageModel result { get; set; }
    }

    /// <summary>
    /// The img field holds the returned image as a string. The type field defaults to 0 per its
    /// comment.
    /// </summary>
    public class BigImageModel
    {
        /// <summary>
        /// 查询到的大图信息
        /// </summary>
        public string img { get; set; }
        /// <summary>
        /// 默认为0
        /// </summary>
        public int type { get; set; }
    }
}
