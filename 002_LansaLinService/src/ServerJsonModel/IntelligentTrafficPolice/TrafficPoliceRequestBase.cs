/*
 * Base for traffic-police requests. Because it derives from UserInfo, it copies the caller's four
 * user fields onto the request itself, so they serialize alongside each subclass's own fields.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice
{
    /// <summary>
    /// 智慧交警请求参数基类
    /// </summary>
    public class TrafficPoliceRequestBase:UserInfo
    {
        /// <summary>
        /// 构建拥有用户信息的请求实例
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public TrafficPoliceRequestBase(UserInfo userInfo)
        {
            // A null userInfo is allowed and leaves all four user fields null.
            if(userInfo!=null)
            {
                this.UserId = userInfo.UserId;
                this.UserName = userInfo.UserName;
                this.CreateUnitCode = userInfo.CreateUnitCode;
                this.CreateUnitName = userInfo.CreateUnitName;
            }
        }
    }
}
