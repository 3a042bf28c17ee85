namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 获取静态人像识别地址接口请求
    /// </summary>
    public class JumpUrbanStaticRecognitonRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 查询条件，人脸裁剪数据(base64)，支持字节位图
        /// </summary>
        public string imageData;
        /// <summary>
        /// 子库模式
        /// </summary>
        public string modCode;
        /// <summary>
        /// 0立即检索，1先不检索
        /// </summary>
        public int searchImmedia;
    }
}
