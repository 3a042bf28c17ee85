namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 大图查询请求
    /// </summary>
    public class BigImageSearchRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 大图ID
        /// </summary>
        public string imgGuid { get; set; }
    }
}
