namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 获取城区人像识别地址接口请求
    /// </summary>
    public class JumpUrbanRecognitonRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 图片内容，图像base64信息
        /// </summary>
        public string imageData;
        /// <summary>
        /// 查询类型，0：动态查询，1：静态查询
        /// </summary>
        public int type;
        /// <summary>
        /// 0：立即检索，1：先不检索
        /// </summary>
        public int searchImmedia;
    }
}
