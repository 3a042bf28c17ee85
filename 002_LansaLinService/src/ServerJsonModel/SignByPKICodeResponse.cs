namespace LansaLin.Service.ServerJsonModel
{
    /// <summary>
    /// PKI验签响应实体
    /// </summary>
    public class SignByPKICodeResponse
    {
        /// <summary>
        /// 响应码(0:成功,其它:失败)
        /// </summary>
        public string retCode { get; set; }
        /// <summary>
        /// 原文内容（base64编码串）
        /// </summary>
        public string original { get; set; }
        /// <summary>
        /// 响应信息
        /// </summary>
        public string msg { get; set; }
    }
}
