namespace LansaLin.Service.ServerJsonModel.CloudKnow
{
    /// <summary>
    /// 查手机号请求 <see cref="ICloudKnowRequest" />
    /// </summary>
    /// <seealso cref="ICloudKnowRequest" />
    public class SeachPhoneNumberRequest : ICloudKnowRequest
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string username
        {
            // The username and useraccount fields identify the person making the lookup.
            get; set;
        }

        /// <summary>
        /// 用户账号
        /// </summary>
        public string useraccount
        {
            get; set;
        }
        /// <summary>
        /// 电话号码
        /// </summary>
        /// <value>The dhhm.</value>
        public string dhhm
        {
            // The phone number is sent as an unvalidated string.
            get; set;
        }
    }
}
