namespace LansaLin.Service.ServerJsonModel.CloudKnow
{
    /// <summary>
    /// 云知派出所项目的接口公共请求协议
    /// 目前所有的接口用的都是这套协议
    /// </summary>
    public interface ICloudKnowRequest
    {
        /// <summary>
        /// 用户姓名
        /// </summary>
        string username { get; set; }

        /// <summary>
        /// 用户账号
        /// </summary>
        string useraccount { get; set; }
    }
}
