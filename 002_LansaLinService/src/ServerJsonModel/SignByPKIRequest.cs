namespace LansaLin.Service.ServerJsonModel
{
    /// <summary>
    /// PKI验签请求实体
    /// </summary>
    public class SignByPKIRequest
    {
        /// <summary>
        /// 证书的主题，由使用方自己定义
        /// </summary>
        public string RootCADN { get; set; }

        /// <summary>
        /// 串接在原文中所需的CA证书DN主题（BASE64编码）
        /// </summary>
        public string original_jsp { get; set; }

        /// <summary>
        /// PKCS7格式的签名证书（BASE64编码）
        /// </summary>
        public string signed_data { get; set; }
        /// <summary>
        /// 请求地址，供服务器分配空间
        /// </summary>
        public string clientsrc { get; set; }
        /// <summary>
        /// 登录号
        /// </summary>
        public string surelogin { get; set; }

        /// <summary>
        /// 是否续签，1：续签，0/空：不续签
        /// </summary>
        public string isRenew { get; set; }
        /// <summary>
        /// 客户端MAC
        /// </summary>
        public string clientmac { get; set; }
        /// <summary>
        /// 客户端IP
        /// </summary>
        public string clientip { get; set; }
        
    }
}
