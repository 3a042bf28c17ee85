/*
 * Fetches one user's terminal login state. It posts a JSON body holding the user ID to the
 * online-user URI, parses the reply into a response model and returns that model's XhOnlineUser.
 * Any of three failures throws a plain Exception: an empty reply, a reply that cannot be parsed,
 * or a return code other than "000".
 */
using Newtonsoft.Json;
using System;
using LansaLin.Service.Commons;
using LansaLin.Service.ServerJsonModel;
using LansaLin.Tools;


namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// 终端登陆状态值对象
    /// </summary>
    public class XHOnlineUserServiceContext
    {
         
        /// <summary>
        /// 获取终端登陆状态集合
        /// </summary>
        /// <param name="userId">对象用户ID</param>    
        /// <returns>终端登陆状态集合</returns>
        /// <exception cref="Exception">服务请求返回为空.</exception>
        /// <exception cref="Exception">与获取终端登陆状态参数请求请求失败.</exception>
        /// <exception cref="Exception">获取终端登陆状态失败.</exception>

        public static Entities.Entities.XHOnlineUser GetXhOnlineUser(string userId)
        {

            // The anonymous object's property name, UserId, becomes the JSON key exactly as
            // written.
            var requestContent = JsonConvert.SerializeObject(new { UserId = userId });
            var webServerData =
                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetXhOnlineUserUri, requestContent);


            // A null or empty reply is rejected before parsing.
            if (string.IsNullOrEmpty(webServerData))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }

            var pririBexXHOnlineUserJsonModel =
                JsonHelper.DeserializeJsonToObject<PririBexXHOnlineUserJsonModel>(webServerData, false);

            // A null result from the helper is treated as a failed request.
            if (pririBexXHOnlineUserJsonModel == null)
            {
                throw new Exception("获取参数失败: 3A服务请求失败.");
            }

            // Only "000" counts as success. Any other code, including null, throws with the
            // server's Msg, or with a fallback text when Msg is empty.
            if (pririBexXHOnlineUserJsonModel.RetCode != "000")
            {
                throw new Exception("获取登录信息失败(" + (string.IsNullOrEmpty(pririBexXHOnlineUserJsonModel.Msg) ? "未知错误" : pririBexXHOnlineUserJsonModel.Msg) + ")");
            }

            return pririBexXHOnlineUserJsonModel.XhOnlineUser;
        }
    }
}
