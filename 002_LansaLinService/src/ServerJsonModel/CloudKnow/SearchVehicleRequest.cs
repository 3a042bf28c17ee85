namespace LansaLin.Service.ServerJsonModel.CloudKnow
{
    /// <summary>
    /// 查车辆信息请求 
    /// </summary>
    /// <seealso cref="ICloudKnowRequest" />
    public class SearchVehicleRequest : ICloudKnowRequest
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
        /// 车牌号
        /// </summary>
        /// <value>The carno.</value>
        public string carno
        {
            // The plate number is sent unvalidated. The cjh field is a separate optional key.
            get; set;
        }

        /// <summary>
        /// Gets or sets the CJH.
        /// </summary>
        /// <value>The CJH.</value>
        public string cjh { get; set; }
    }
}
