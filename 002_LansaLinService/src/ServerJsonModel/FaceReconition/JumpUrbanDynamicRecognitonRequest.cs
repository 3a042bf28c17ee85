namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 获取动态人像识别地址接口
    /// </summary>
    public class JumpUrbanDynamicRecognitonRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 查询条件，人脸裁剪数据(base64)，支持字节位图,此参数是图像转base64的字符串，不带data:image/png;base64,前缀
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
        /// <summary>
        /// 开始时间 格式为：yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string startTime;
        /// <summary>
        /// 结束时间 格式为：yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string endTime;
        /// <summary>
        /// 阈值 ，0-100之间，返回值大于等于此阈值
        /// </summary>
        public int threshold;
    }
}
