namespace LansaLin.Service.Commons
{
    /// <summary>
    /// The order fixes the underlying values, LocalImage 0, Base64String 1, RemoteImage 2;
    /// inserting or reordering members changes any stored or sent numbers.
    /// </summary>
    public enum IntellifUploadImageMethod
    {
        /// <summary>
        /// 本地图片
        /// </summary>
        LocalImage,

        /// <summary>
        /// base64编码图片
        /// </summary>
        Base64String,

        /// <summary>
        /// 远程图片
        /// </summary>
        RemoteImage
    }
}
