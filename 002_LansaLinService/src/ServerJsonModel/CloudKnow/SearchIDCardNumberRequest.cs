namespace LansaLin.Service.ServerJsonModel.CloudKnow
{
    /// <summary>
    /// 查身份证信息请求 <see cref="ICloudKnowRequest" />
    /// </summary>
    /// <seealso cref="ICloudKnowRequest" />
    public class SearchIDCardNumberRequest : ICloudKnowRequest
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string username
        {
            // The username and useraccount fields identify who made the query.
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
        /// 身份证号
        /// </summary>
        /// <value>The idcard.</value>
        public string idcard
        {
            // The ID number is sent as given and is not checked here.
            get; set;
        }
    }
}
