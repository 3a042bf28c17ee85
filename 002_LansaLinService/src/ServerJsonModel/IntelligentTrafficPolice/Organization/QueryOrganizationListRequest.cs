using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Organization
{
    /// <summary>
    /// 查询方案收藏机构列表请求参数
    /// </summary>
    public class QueryOrganizationListRequest : TrafficPoliceRequestBase
    {
        /// <summary>
        /// 构建拥有用户信息的请求实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public QueryOrganizationListRequest(UserInfo userInfo) : base(userInfo)
        {
        }
    }
}
